using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>A part that the player drags onto the house; index is its place in the part lists.</summary>
public class DragDropScript : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public int index;
	public PuzzleScreenScript puzzleScreen;

	private Vector3 startPosition;

	public void OnBeginDrag(PointerEventData eventData)
	{
		startPosition = transform.position;
	}
	public void OnDrag(PointerEventData eventData)
	{
		transform.position = eventData.position;
	}
	public void OnEndDrag(PointerEventData eventData)
	{
		transform.position = startPosition;
		puzzleScreen.onDrop(index, eventData.pointerEnter);
	}
}
