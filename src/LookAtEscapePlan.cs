using UnityEngine;

/// <summary>
/// LookAtThings for Igor's Room: the same look-at view, handing control back to
/// CameraInputListenerIgorsRoom, which disabled itself before adding this.
/// </summary>
public class LookAtEscapePlan : LookAtThings
{
    protected override void HandBack()
    {
        GetComponent<CameraInputListenerIgorsRoom>().enabled = true;
    }
}
