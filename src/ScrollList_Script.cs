/*
 * Resizes its RectTransform to fit itemCount copies of itemPrefab laid out in columnCount columns,
 * then places each copy in a grid, all once in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollList_Script : MonoBehaviour {

	public GameObject itemPrefab;
	public int itemCount = 10;
	public int columnCount = 1;

	void Awake(){
		RectTransform rowRectTransform = itemPrefab.GetComponent<RectTransform>();
		RectTransform containerRectTransform = gameObject.GetComponent<RectTransform>();
		// Cells take the column width and keep the prefab's aspect. A 400-wide container, 2
		// columns and a 100x50 prefab give 200x100 cells.
		float width = containerRectTransform.rect.width / columnCount;
		float ratio = width / rowRectTransform.rect.width;
		float height = rowRectTransform.rect.height * ratio;
		int rowCount = itemCount / columnCount;

		// Rows round up, so 5 items in 2 columns need 3 rows, 300 high in that example.
		// columnCount must not be 0.
		if (itemCount % columnCount > 0) {
			rowCount++;
		}

		float scrollHeight = height * rowCount;

		containerRectTransform.offsetMin = new Vector2(containerRectTransform.offsetMin.x, -scrollHeight/2);
		containerRectTransform.offsetMax = new Vector2(containerRectTransform.offsetMax.x, scrollHeight/2);

		int j = 0;

		for (int i = 0; i < itemCount; i++) {
			// j is incremented at the start of each row, so row one uses j = 1 and its cell ends
			// at the container's top edge.
			if (i % columnCount == 0) {
				j++;
			}

			GameObject newItem = GameObject.Instantiate (itemPrefab);
			newItem.name = gameObject.name + " item at (" + i + "," + j + ")";
			newItem.transform.SetParent (gameObject.transform, false);

			RectTransform rectTransform = newItem.GetComponent<RectTransform> ();
			float x = -containerRectTransform.rect.width / 2 + width * (i % columnCount);
			float y = containerRectTransform.rect.height /2 - height * j;
			rectTransform.offsetMin = new Vector2 (x, y);

			x = rectTransform.offsetMin.x + width;
			y = rectTransform.offsetMin.y + height;
			rectTransform.offsetMax = new Vector2 (x, y);

		}
	}
}
