/*
 * Reward table indexed by its ID column; each row's ItemList cell parses into ItemInfo entries.
 */
using UnityEngine;

public class ConfigReward : ConfigBase<ConfigRewardLine>
{
	private ConfigReward() : base( "ID" )
	{
		
	}
}
