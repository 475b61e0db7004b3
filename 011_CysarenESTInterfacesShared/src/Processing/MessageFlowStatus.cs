namespace Cysaren.EST.Interfaces.Shared.Processing {

    using System;
    using System.ServiceModel;

    [Serializable]
    public enum MessageFlowStatus {
        RejectSpam = 100,  //also: AbortConnection
        Reject = 200,
        RejectBusy = 300,  //temporary exchange MessageFlowStatus
        AbortDelivery = 2, //just silently not deliver, do nothing, looks like the mail got delivered (generally Archive acts like this)
        Deliver = 0   //everything ok, mail may be delivered
    }
}
