// Stand-in for the publisher's licence-build SDK (MonkeyForBanhao): takes what the game reports to it.
public class MonkeyForBanhao
{
    public static bool IsCreateRecordStoreOK;

    public static void SaveStreamDownloadData(byte[] data)
    {
    }
}
