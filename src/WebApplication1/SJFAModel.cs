/*
 * Holds private fields for one record, but exposes no members to read or set them.
 */
using System;

namespace WebApplication1
{
    public class SJFAModel
    {
        private int id;
        private String name;
        private String filepath;
        private String sjr;
        private DateTime sjrq;
        private String pktablename;
        private String pkfield;

        public SJFAModel()
        {
        }
    }
}
