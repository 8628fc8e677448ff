// Stand-ins for the outside scripts that the game calls. The two ad scripts are plain stand-ins for
// an ad service: they only print that the ad was shown. iTween is a small working replacement of
// the tween library's PunchScale, which no registry serves.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public void ShowInterstitial() => Debug.Log("ad: interstitial shown");
}

public class ShowAdOnStart : MonoBehaviour
{
    public void ShowAds() => Debug.Log("ad: shown");
}

/// <summary>Punches a target's scale by an amount, a wobble that settles back to its own scale.</summary>
public class iTween : MonoBehaviour
{
    Vector3 baseScale, amount;
    float time, elapsed;

    public static void PunchScale(GameObject target, Vector3 amount, float time)
    {
        var tween = target.GetComponent<iTween>();
        if (tween == null)
        {
            tween = target.AddComponent<iTween>();
            tween.baseScale = target.transform.localScale;
        }
        else if (tween.elapsed < tween.time) return;
        tween.amount = amount;
        tween.time = time;
        tween.elapsed = 0;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / time);
        transform.localScale = baseScale + amount * (Mathf.Sin(t * Mathf.PI * 3) * (1 - t));
    }
}
