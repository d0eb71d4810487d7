/*
 * Asset of editor tool options: a snap toggle, a prefab and material for beast overlays, and text
 * templates for new scripts.
 */
using UnityEngine;


public class ToolsSettings : ScriptableObject
{
	[Header ("Snap Tool")]
	public bool snapToOtherBones = false;

	[Header ("Beast Overlays")]
	public GameObject healthDisplayPrefab;
	public Material beastAttackMaterial;

	[Header ("Script Templates")]
	public TextAsset playerAbilityTemplate;
	public TextAsset statusEffectTemplate;
	public TextAsset spawnEffectTemplate;
	public TextAsset damageZoneTemplate;
}
