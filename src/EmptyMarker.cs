/// <summary>
/// Holds no state or behavior; its only constructor is empty.
/// </summary>
internal class EmptyMarker {
    public EmptyMarker()
    {
    }
}
