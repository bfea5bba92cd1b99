// Stand-in for the minimap asset: only the object the minimap follows.
public class bl_MiniMap : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject m_Target;
}
