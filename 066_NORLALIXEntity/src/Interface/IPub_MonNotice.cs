/*
 * Insert-only contract behind the Pub_MonNotice business class; Add returns an Int64, which is
 * long.
 */
using NORLALIX.Entity;
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IPub_MonNotice
    {
        Int64 Add(int srcAddr, int type, string description);
    }
}

