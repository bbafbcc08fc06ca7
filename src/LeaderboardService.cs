using UnityEngine;

/// <summary>
/// Marks the menu object that serves the leaderboard; Controller looks it up, and the sign-in and
/// score calls themselves go through Social.
/// </summary>
public class LeaderboardService : MonoBehaviour
{
}
