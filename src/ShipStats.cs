/*
 * Sets fixed handling and storage values on a boat's Ship and Container. Each boat has a Ship
 * overload and, except the Canoe, a Container overload of the same name, and the caller picks the
 * boat by calling the matching one.
 */
namespace BoatAdditions.Functions;

/// <summary>The boats' handling and storage, in scale with the game's own (a Karve's storage is 2x2, a Longship's 6x3).</summary>
public static class ShipStats
{
	public static void Canoe(Ship ship)
	{
		ship.m_sailForceFactor = 0.02f;
		ship.m_backwardForce = 0.6f;
	}

	/// <summary>
	/// Three times the Canoe's sail force of 0.02, with half its backward force.
	/// </summary>
	public static void Knarr(Ship ship)
	{
		ship.m_sailForceFactor = 0.06f;
		ship.m_backwardForce = 0.3f;
	}

	/// <summary>
	/// 6x4 gives 24 slots, the most of any boat here, against the Longship's 6x3 of 18.
	/// </summary>
	public static void Knarr(Container container)
	{
		container.m_width = 6;
		container.m_height = 4;
	}

	public static void LargeRaft(Ship ship)
	{
		ship.m_sailForceFactor = 0.03f;
		ship.m_backwardForce = 0.4f;
	}

	public static void LargeRaft(Container container)
	{
		container.m_width = 3;
		container.m_height = 2;
	}

	/// <summary>
	/// Same handling as the Snekkja; the two differ only in storage, 3x2 against 5x3.
	/// </summary>
	public static void OutriggerKarve(Ship ship)
	{
		ship.m_sailForceFactor = 0.05f;
		ship.m_backwardForce = 0.5f;
	}

	public static void OutriggerKarve(Container container)
	{
		container.m_width = 3;
		container.m_height = 2;
	}

	public static void OutriggerSkeid(Ship ship)
	{
		ship.m_sailForceFactor = 0.055f;
		ship.m_backwardForce = 0.45f;
	}

	public static void OutriggerSkeid(Container container)
	{
		container.m_width = 4;
		container.m_height = 3;
	}

	public static void Snekkja(Ship ship)
	{
		ship.m_sailForceFactor = 0.05f;
		ship.m_backwardForce = 0.5f;
	}

	public static void Snekkja(Container container)
	{
		container.m_width = 5;
		container.m_height = 3;
	}
}
