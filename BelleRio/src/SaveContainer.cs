using System.Collections;

namespace BelleRio
{
    /// <summary>
    /// The records of an old .alr workspace, as its BinaryFormatter stream holds them.
    /// </summary>
    public static class SaveContainer
    {
        public static ArrayList recordList = new ArrayList();
    }
}
