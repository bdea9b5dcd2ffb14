/*
 * ScrollRect that sets a fixed wheel sensitivity and stops dragged content from going more than
 * padding units past the viewport edges.
 */
using UnityEngine;
using UnityEngine.UI;

class UIScrollRect : ScrollRect 
{
	public int padding = 50;
	private void Awake()
	{
		scrollSensitivity = 100f;
	}

	public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
	{
		bool bNeedMove = false;
		Rect rectContent = content.rect;
		rectContent.position = content.rect.position + (Vector2)content.transform.localPosition;
		// pos is the content's lower-left corner relative to the viewport's; e.g. padding 50,
		// viewport width 400 and content width 1000 keep pos.x between -650 and 50.
		Vector2 pos = rectContent.position - viewRect.rect.position;
		if (horizontal) {
			if (pos.x > padding) {
				pos.x = padding;
				bNeedMove = true;
			} else if (pos.x < viewRect.rect.width - rectContent.width - padding) {
				Rect viewRectClone = viewRect.rect;
				pos.x = viewRectClone.width - rectContent.width - padding;
				bNeedMove = true;
			}
		}
		if (vertical) {
			if (pos.y > padding) {
				pos.y = padding;
				bNeedMove = true;
			} else if (pos.y < viewRect.rect.height - rectContent.height - padding) {
				Rect viewRectClone = viewRect.rect;
				pos.y = viewRectClone.height - rectContent.height - padding;
				bNeedMove = true;
			}
		}
		if (bNeedMove) {
			// On a clamp the content is placed directly and the base drag is skipped.
			content.localPosition = viewRect.rect.position + pos - content.rect.position;
		} else {
			base.OnDrag (eventData);
		}
	}
}
