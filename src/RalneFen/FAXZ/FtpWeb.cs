namespace RalneFen.FAXZ
{
    /// <summary>
    /// 方案文档存放位置。WordBrowse 把 path + 井号id_模板id.doc 作为文档地址交给浏览页,
    /// 这里是站点下的 Doc/ 文件夹(与 WordBrowse 保存方案文档的文件夹相同)。
    /// </summary>
    public class FtpWeb
    {
        public static string path = "Doc/";

        public FtpWeb() { }
    }
}
