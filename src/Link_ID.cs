/// <summary>
/// The exam the student is taking, set by the student area and read by the real exam redirects.
/// </summary>
public class Link_ID
{
    public static string exam_id;
}
