/*
 * Lists the three supported database kinds as a serializable enum.
 */
using System;

namespace selvoVel.Common
{
    [Serializable]
    public enum EnumDB
    {
        Oracle, MySQL, PostgreSQL
    }
}
