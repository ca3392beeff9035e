public interface ITowerLand
{
}
