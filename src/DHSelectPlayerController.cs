/*
 * A DHControlBase subclass whose OnButtonControl override is empty, so control events are ignored.
 */
using UnityEngine;

public class DHSelectPlayerController : DHControlBase {
    public override void OnButtonControl(DHControl e)
    {
    }
}
