/// <summary>
/// The axis a Slider moves along: zendtal (horizontal) or vertical.
/// </summary>
public enum DirectionSlider
{
    zendtal,
    vertical
}
