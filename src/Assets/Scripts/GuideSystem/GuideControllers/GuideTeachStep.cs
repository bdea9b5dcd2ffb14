/*
 * Treats the config Body as a value name, trying EnumTeachingStep first and then
 * EnumTeachingTeamStep, and passes the parsed value to the matching WorldManager teaching call. If
 * neither parse succeeds, the step does nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

class GuideTeachStep : BaseGuide
{
    protected override void DoGuide()
    {
        Enum _enum = null;
        try
        {
            // Enum.Parse is case-sensitive here and throws when the name is unknown. The catch
            // turns that into null, so the team enum is tried next.
            _enum = Enum.Parse(typeof(EnumTeachingStep), m_config.Body, false) as Enum;
        }
        catch (Exception)
        {
            _enum = null;
        }
        if (_enum == null)
        {
            try
            {
                _enum = Enum.Parse(typeof(EnumTeachingTeamStep), m_config.Body, false) as Enum;
            }
            catch (Exception)
            {
                _enum = null;
            }
        }
        if (_enum != null)
        {
            if (_enum is EnumTeachingStep)
            {
                WorldManager.TeachingStep((EnumTeachingStep)_enum);
            }
            else
            {
                WorldManager.TeachingTeamStep((EnumTeachingTeamStep)_enum);
            }
        }
    }

    protected override void EndGuide()
    {
    }

    protected override void Update()
    {
    }
}
