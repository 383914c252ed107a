/*
 * Keeps the running save in two static objects, player data and materials, read through small
 * static helpers. Scene.Build replaces both objects, so a reference kept from before no longer
 * points at the live save.
 */
using System.Collections.Generic;

/// <summary>
/// セーブデータ(メモリ上)
/// </summary>
public static class SaveLoad
{
	public static SystemData MySystemData = new SystemData();
	public static MaterialSaveData MaterialData = new MaterialSaveData();

	public static int Get_Party_List(int index)
	{
		return MySystemData.party_List[index];
	}

	public static int GetSkillAwakening(int chara, int skill)
	{
		return MySystemData.skillAwakening[chara, skill];
	}

	public static int GetLose()
	{
		return MySystemData.lose;
	}

	public static void AddLose()
	{
		MySystemData.lose++;
	}

	public class SystemData
	{
		public List<int> party_List = new List<int> { 100, 100, 100 };	//100は空き
		public List<SpecialItemSaveData> specialItems = new List<SpecialItemSaveData>();
		public int lose;
		/// <summary>
		/// Indexed as [chara kind, skill]: seven kinds by SkillFixingBase.SKILL_NUM skills.
		/// </summary>
		public int[,] skillAwakening = new int[7, SkillFixingBase.SKILL_NUM];

		public SpecialItemSaveData GetSpecialItemToId(int id)
		{
			// Returns the first record with that id, or null when there is none.
			return specialItems.Find(item => item.id == id);
		}
	}

	/// <summary>
	/// 持っているどうぐ。itemLevel 0 は未入手、itemParは強さ(0〜100%)
	/// </summary>
	public class SpecialItemSaveData
	{
		public int id;
		public int itemLevel;
		public int itemPar;
	}

	public class MaterialSaveData
	{
		public int[] skillBooks = new int[7];
		public long gold;
		public int cristal;

		public void AddSkillBock(int kind, int num)
		{
			// kind indexes the seven-slot skillBooks array, one slot per CHARA_KIND value.
			skillBooks[kind] += num;
		}
		public void addGold(long num)
		{
			gold += num;
		}
		public void AddCristal(int num)
		{
			cristal += num;
		}
	}
}
