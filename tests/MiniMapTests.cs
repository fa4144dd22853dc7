/*
 * Tests the minimap through a host driven by text commands. The cases cover a position conversion,
 * clicks that add an item only when the mouse ray hits ground and a map is set, and a bot whose
 * destination holds for a while and then changes.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MiniMapTests : Play {
	[Fact]
	public void ViewportPointMapsToTheCentredRect() {
		var rect = new RectTransform { sizeDelta = new Vector2(200, 100) };
		// The rect is centred, so (0.75 - 0.5) * 200 = 50 and (0.25 - 0.5) * 100 = -25, and z is
		// dropped.
		Assert.Equal(new Vector3(50, -25, 0), bl_MiniMapUtils.CalculateMiniMapPosition(new Vector3(0.75f, 0.25f, 3), rect));
	}

	[Fact]
	public void ClickPutsAnItemWhereTheMouseRayHitsTheGround() {
		Level(0);
		Run("set Camera.transform.position 1,10,1", "press Fire1 3,4", "press H");
		Assert.Equal("(4.0, 0.0, 5.0)", Show("bl_CreateItemExample.bl_MiniMap.items[0]"));
		Assert.Equal("1", Show("bl_CreateItemExample.bl_MiniMap.hitEffects"));
	}

	[Fact]
	public void NoGroundOrNoMapNoItem() {
		Level(0);
		// The first click comes before the camera is moved over the ground. The second comes after
		// the map is cleared.
		Run("press Fire1 3,4", "set bl_CreateItemExample.MiniMap null", "set Camera.transform.position 1,10,1", "press Fire1 3,4", "press H");
		Assert.Equal("0", Show("bl_CreateItemExample.bl_MiniMap.items.Count"));
		Assert.Equal("0", Show("bl_CreateItemExample.bl_MiniMap.hitEffects"));
	}

	[Fact]
	public void BotWalksToRandomPointsWithinItsRadius() {
		Level(0);
		Run("levelManager.Objective_Ok", "wait 0.1");
		var first = Show("bl_RandomBot.NavMeshAgent.destination");
		var point = first.Trim('(', ')').Split(", ").Select(float.Parse).ToArray();
		Assert.Equal(0, point[1]);
		// The distance is measured on the ground plane, with a small tolerance over 50.
		Assert.InRange(MathF.Sqrt(point[0] * point[0] + point[2] * point[2]), 0, 50.1f);
		Run("wait 1");
		Assert.Equal(first, Show("bl_RandomBot.NavMeshAgent.destination"));
		// After 15 seconds in all, a new point must have been picked.
		Run("wait 14");
		Assert.NotEqual(first, Show("bl_RandomBot.NavMeshAgent.destination"));
	}
}
