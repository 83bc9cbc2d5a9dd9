/// <summary>
/// Enumerates capture methods; AppCapture_Synch is its only value.
/// </summary>
public enum CaptureMethod
{
    AppCapture_Synch
}
