/// <summary>
/// 可掉落物体，由falltrigger触发
/// </summary>
public interface Ifalling
{
    void thefall();
}
