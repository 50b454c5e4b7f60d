/*
 * Decides, when a bot dies, whether a bonus drops and which Armor prefab it is, using per-level
 * Bonus settings on the Bonuses component reached through its static _this.
 */
using UnityEngine;
using System;


[Serializable]
public class Bonus {
	public int OverallChance;
	public int[] ArmorChance;
}


public class Bonuses : MonoBehaviour {
	public static Bonuses _this;
	public Bonus[] LevelBonus;
	public GameObject[] Armor;
	
	
	public class  GetBonus
	{
		Score.myScore score = new Score.myScore();
		
		public void GetCurrentBonus(int lev, Vector3 pos)
		{
			// Levels are 1-based; LevelBonus[0] is level 1.
			int lvl = lev - 1;
			int chance_level = UnityEngine.Random.Range(0,100);
			int num_item = -1;
			int last_chance = 0;
			if (chance_level <= Bonuses._this.LevelBonus[lvl].OverallChance)
			{
				chance_level = UnityEngine.Random.Range(0,100);
				// ArmorChance holds ascending cumulative limits: with {30,60,100} a roll of 45
				// skips 0 to 30 and lands in 30 to 60, picking item 1.
				for (int i = 0; i < Bonuses._this.LevelBonus[lvl].ArmorChance.Length; i++)
				{
					if (chance_level >= last_chance && chance_level < Bonuses._this.LevelBonus[lvl].ArmorChance[i] && num_item == -1)
						num_item = i;
					last_chance = Bonuses._this.LevelBonus[lvl].ArmorChance[i];
				}
					
				GameObject item = Instantiate(Bonuses._this.Armor[num_item],pos,Quaternion.identity) as GameObject;
				// Item 3 is a mine: renamed, put at ground height and left out of the
				// released-bonus count.
				if (num_item== 3)	
					item.transform.name = "Mine";
				item.transform.eulerAngles = new Vector3(270,0,0);
				item.transform.tag = "bonus";
				if (num_item == 3)
				 	item.transform.position = new Vector3(item.transform.position.x,0,item.transform.position.z);
				else
					this.score.AddReleasedBonus();	
			
			} 

		}
	}
 
	
	public Bonuses()
	{
		  _this  = this;
	}
}
