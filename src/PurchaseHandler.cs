using System;

//the upgrade's purchase info, false until a purchase
[Serializable]
public class PurchaseHandler {
    public bool isUpgraded;
}
