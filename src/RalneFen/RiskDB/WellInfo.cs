/*
 * Public-field record for one well: name, float longitude and latitude, rank and block id, with
 * the numeric fields starting at zero.
 */
using System.Web;

namespace RalneFen.RiskDB
{
    public class WellInfo
    {
        public int id = 0;
        public string name;
        public float lng = 0.0f;
        public float lat = 0.0f;
        public int rank = 0;
        public int block_id = 0;
        public string jb;
        public string gy;
        public string address;
    }
}
