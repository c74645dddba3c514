using System;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// List of folders.
    /// </summary>
    public class FolderList : List<Folder>
    {
        public FolderList()
            : base()
        {
        }
    }
}
