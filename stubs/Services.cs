// Stand-ins for the rewarded-ad service and the in-app store: no ad network or store is reached here.
using System;

public static class RewardedAd {
    // Shows an ad; true once it was watched to its end.
    public static bool Show() {
        Console.WriteLine("[ad] rewarded ad shown and watched to the end");
        return true;
    }
}

public static class InAppStore {
    // Unpaid unless a test's own call sets it.
    public static bool Paid;

    // Buys item i; true once it was paid.
    public static bool Buy(int item) {
        Console.WriteLine("[store] item " + item + (Paid ? ": paid" : ": unpaid"));
        return Paid;
    }
}
