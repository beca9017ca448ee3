// Stand-ins for the outside kits the scripts call (not the kits themselves): the FPS kit's
// player, the NPC registry, the map marker and Battlehub's integration args. Called members only.
using System.Collections.Generic;
using UnityEngine;

/// <summary>The FPS kit's player: damage comes off its hit points and shows on the HUD's health bar.</summary>
public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;

	public void ApplyDamage(float damage, Transform attacker, bool isMeleeDamage)
	{
		hitPoints -= damage;
		Game_Controller.Instance.ref_UIController.damage_HealthBAR(damage);
	}
}

/// <summary>An NPC of the registry.</summary>
public class AI : MonoBehaviour
{
	public NPCRegistry NPCRegistryComponent;
}

public class NPCRegistry : MonoBehaviour
{
	public List<AI> Npcs = new List<AI>();

	public void UnregisterNPC(AI npc) => Npcs.Remove(npc);
}

/// <summary>A marker on the map; it shows while enabled.</summary>
public class MapMarker : MonoBehaviour { }

namespace Battlehub.Integration
{
	public class IntegrationArgs { }
}
