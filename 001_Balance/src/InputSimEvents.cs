/*
 * Int-keyed containers for input sim events: one holds a list of events per key and the other a
 * random-invoke count per key.
 */
using System.Collections.Generic;
using UnityEngine;

public class InputSimEvents<SimEventType>
    where SimEventType : class {
    public Dictionary<int, List<SimEventType>> events = new Dictionary<int, List<SimEventType>>();
    public Dictionary<int, int> randomInvokeCount = new Dictionary<int, int>();
}
