/*
 * Restyles the buttons of a RingList after they exist, switching each between a sprite-only look
 * and a text label look. ConvertTo dispatches on the type. Both converters walk ChildrenList in
 * order and use the i-th entry of the given array for the i-th button, and both return without
 * changes when the array is null.
 */
using UnityEngine;
using UnityEngine.UI;

public class RingListConverter
{
    public enum RingListType
    {
        Label,
        Image
    }

    public void ConvertTo(ref RingList ringlist, RingListType type, string[] param)
    {
        switch (type)
        {
        default: break;
        case RingListType.Label:
            ConvertToLabel(ref ringlist, param);
            break;
        case RingListType.Image:
            ConvertToImage(ref ringlist, param);
            break;
        }
    }
    
    public void ConvertToImage(ref RingList ringlist, string[] spriteNames)
    {
        if (spriteNames == null)
        {
            return;
        }

        int i = 0;
        foreach (var child in ringlist.ChildrenList)
        {
            var img     = child.GetComponent<Image>();
            var text    = child.Find("Text");
            if (img != null)
            {
                // Loads the named sprite from the Social atlas, which PanelRingList preloads, and
                // resizes the button to it. The text child is then hidden so only the image shows.
                img.SetSprite(ResourceManager.LoadSprite("Social", spriteNames[i]));
                img.SetNativeSize();
            }

            if (text != null)
            {
                text.gameObject.TrySetActive(false);
            }
            ++i;
        }
    }

    public void ConvertToLabel(ref RingList ringlist, string[] labels)
    {
        if (labels == null)
        {
            return;
        }

        int i = 0;
        foreach (var child in ringlist.ChildrenList)
        {
            var img     = child.GetComponent<Image>();
            var text    = child.Find("Text");
            if (img != null)
            {
                // Puts back the common button sprite, undoing an earlier image style, then shows
                // the text again and replaces it with labels[i].
                img.SetSprite(ResourceManager.LoadSprite("Common", "button_B_s"));
                img.SetNativeSize();
            }

            if (text != null)
            {
                text.gameObject.TrySetActive(true);
                var txt = text.GetComponent<Text>();
                if (txt != null)
                {
                    txt.text = labels[i];
                }
            }
            ++i;
        }
    }
}
