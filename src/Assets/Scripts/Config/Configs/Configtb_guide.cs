using System;
using UnityEngine;
using DG.Tweening;

[System.Serializable]
public class Configtb_guideLine
{
    public int     GuideId;	        // GuideId int
    public int     LimitLevel;	        // LimitLevel int
    public string  ChapterNameStart;	// ChapterNameStart string
    /// <summary>
    /// ChapterComplete and ClosePanel are arrays, so one step may list several names.
    /// </summary>
    public string[]  ChapterComplete; // ChapterComplete       string[]
    public int     EndId;	            // EndId	
    public GuideType    Type;			    // Type
    public GuideCompleteType   CompleteType;		// CompleteType
    public float   MaskAlpha;			// MaskAlpha	
    public string  Body;	            // Body	string
    public string Layer;		        // Layer string
    public float Time;			        // Time
    public string  Target;		        // Target string
    /// <summary>
    /// Vector3 and Vector2 are structs, so each row holds its own copies of these values.
    /// </summary>
    public Vector3 Position;	        // Position Vector3 
    public Vector3 Rotation;	        // Rotation Vector3 
    public Vector3 Scale;		        // Scale	
    public Vector2 AnchorMin;	        // AnchorMin Vector2
    public Vector2 AnchorMax;	        // AnchorMax	
    public Vector2 SizeDelta;	        // SizeDelta	
    public int     MoveDirect;			// MoveDirect
    public bool    ShowAward;		    // ShowAward
    public bool    ShowSkipButton;		// ShowSkipButton
    public string  SkipToChapterName;	// SkipToChapterName string
    public string[]  ClosePanel;		    // ClosePanel	
    public string  Title;		        // Title      string
    public string  Content;		        // Content string
    public bool TryLeaveRoom;			// TryLeaveRoom
    public int LogEventId;              // 统计所需的id
}

public class Configtb_guide : ConfigBase<Configtb_guideLine>
{
    /// <summary>
    /// The key string is the exact name of the GuideId field.
    /// </summary>
    Configtb_guide()
        : base("GuideId")
    {
    }
}
