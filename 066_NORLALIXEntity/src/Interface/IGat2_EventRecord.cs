/*
 * Insert-only contract for Gat2_EventRecord entities; Add returns a long.
 */
using System.Data.SqlClient;
using System.Data;
using System.Text;
using System;

namespace NORLALIX.Interface
{
    public interface IGat2_EventRecord
    {
        long Add(NORLALIX.Entity.Gat2_EventRecord model);
    }
}

