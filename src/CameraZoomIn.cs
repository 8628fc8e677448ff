/*
 * Runs a short goal zoom. The camera pans halfway from its starting position toward a target while
 * its orthographic size shrinks, then snaps back.
 */
using System.Collections;
using UnityEngine;

public class CameraZoomIn : MonoBehaviour {

    Vector3 startPos;
    public float defaultOrthographicSize = 17.5f;

    private void Awake()
    {
        // The camera's size in the scene replaces the inspector value, so a reset restores
        // whatever size the scene started with.
        defaultOrthographicSize = Camera.main.orthographicSize;

        startPos = gameObject.transform.position;
    }

    public void StartZoomIn(Vector3 desDir)
    {
        StartCoroutine(ZoomIn(desDir - startPos));
    }

    public void ResetCamera()
    {
        StopAllCoroutines();

        Camera.main.orthographicSize = defaultOrthographicSize;

        gameObject.transform.position = startPos;
    }

    public IEnumerator ZoomIn(Vector3 moveDir)
    {
        // Only half the offset is covered, so the camera ends midway between its start and the
        // target.
        moveDir *= 0.5f;

        float t = 0.0f;

        while (t < 1.0f)
        {
            gameObject.transform.position = startPos + moveDir * t;

            Camera.main.orthographicSize = defaultOrthographicSize - 10 * t;

            yield return null;

            // t rises by twice the scaled delta time, so the zoom lasts 0.5 game seconds. From a
            // size of 17.5 it shrinks toward 7.5.
            t += Time.deltaTime * 2.0f;
        }
        ResetCamera();
    }
}
