namespace UIButton
{
    /// <summary>
    /// Pointer events ButtonEventSystem sends to the collider under the pointer.
    /// </summary>
    public enum TypeEvent
    {
        down,
        up,
        upOver,
        upOverStay,
        exit
    }
}
