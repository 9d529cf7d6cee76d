// Stand-in for the low-poly water asset (not its code): CarSpawner names the type as a field and
// calls nothing on it.
namespace LowPolyWater
{
    public class PolyWater : UnityEngine.MonoBehaviour
    {
    }
}
