/*
 * Activity reward table indexed by its integer id column.
 */
using UnityEngine;

public class Configtb_activity_reward : ConfigBase<Configtb_activity_rewardLine>
{
	private Configtb_activity_reward() : base( "id" )
	{
		
	}
}
