// Stand-in for the DOTween library: FlyingEnemyHandler names its namespace and uses none of it.
namespace DG.Tweening
{
    public static class DOTween
    {
    }
}
