// Plays the engine's part: puts an AdsManager on a new GameObject, which brings its
// GoogleMobileAdsDemoScript and starts both, then for each word shows the ad at that location or
// calls the public AdsManager method of that name.
using System;
using System.Reflection;
using UnityEngine;

AdsManager manager = new GameObject().AddComponent<AdsManager>();
foreach (string word in args)
{
    MethodInfo method = typeof(AdsManager).GetMethod(word, Type.EmptyTypes);
    if (Enum.TryParse(word, out adLocation location) && Enum.IsDefined(location))
    {
        manager.showAd(location);
    }
    else if (method != null)
    {
        method.Invoke(manager, null);
    }
    else
    {
        Console.WriteLine(word + " is neither an ad location nor an AdsManager method");
    }
}
Console.WriteLine("Rewarded video ready: " + manager.RewaredVideoStatus());
Console.WriteLine("Cash: " + PlayerPrefs.GetInt("Cash"));
