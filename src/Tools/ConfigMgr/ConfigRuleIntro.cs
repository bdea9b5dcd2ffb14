/*
 * Rule introduction table indexed by its RuleTarget column.
 */
using UnityEngine;

public class ConfigRuleIntro : ConfigBase<ConfigRuleIntroLine>
{
	private ConfigRuleIntro() : base( "RuleTarget" )
	{
		
	}
}
