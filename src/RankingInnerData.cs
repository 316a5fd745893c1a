using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The local ranking, highest score first, kept in PlayerPrefs.
/// </summary>
public static class RankingInnerData
{
	public class RankData
	{
		public string name;
		public int score;
	}

	public static List<RankData> RankingList = new List<RankData>();

	/// <summary>
	/// Replaces the list with the saved one; nothing saved gives an empty list.
	/// </summary>
	public static void Load()
	{
		RankingList.Clear();
		int count = PlayerPrefs.GetInt( "RankCount", 0 );
		for ( int i = 0; i < count; i++ )
		{
			RankData rankData = new RankData();
			rankData.name = PlayerPrefs.GetString( "RankName" + i, "" );
			rankData.score = PlayerPrefs.GetInt( "RankScore" + i, 0 );
			RankingList.Add( rankData );
		}
	}

	/// <summary>
	/// Puts the entry before the first lower score, so an equal score goes after those already
	/// there.
	/// </summary>
	public static void Add( RankData rankData )
	{
		int index = RankingList.FindIndex( r => r.score < rankData.score );
		RankingList.Insert( index < 0 ? RankingList.Count : index, rankData );
	}

	public static void Save()
	{
		PlayerPrefs.SetInt( "RankCount", RankingList.Count );
		for ( int i = 0; i < RankingList.Count; i++ )
		{
			PlayerPrefs.SetString( "RankName" + i, RankingList[i].name );
			PlayerPrefs.SetInt( "RankScore" + i, RankingList[i].score );
		}
	}
}
