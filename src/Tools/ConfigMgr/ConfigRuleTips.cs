/*
 * Rule tips table indexed by its ruleName column.
 */
using UnityEngine;

public class ConfigRuleTips : ConfigBase<ConfigRuleTipeLine>
{
	public ConfigRuleTips() : base( "ruleName" )
	{
		
	}
}
