/*
 * Creates, moves and exports add-info files and manages a report's named documents, each through a
 * new AddInfoData. Adding and deleting first fetch the current document names and compare them
 * without regard to case. As a result, a duplicate add or a delete of an unknown name fails before
 * the data layer is asked to change anything.
 */
using System;

namespace LorraVan.Business
{
    public partial class AddInfoMethods
    {
        public LorraVan.Business.AddInfoFile CreateAddInfoFile(LorraVan.Business.AddInfoReport aAddInfoReport, string aFileName, LorraVan.Business.AddInfoMode aMode)
        {
            return new LorraVan.Business.AddInfoData().CreateAddInfoFile(aAddInfoReport, aFileName, aMode);
        }

        public void MoveAddInfoFile(AddInfoFile aAddInfoFile, string aDirectoryName)
        {
            new LorraVan.Business.AddInfoData().MoveAddInfoFile(aAddInfoFile, aDirectoryName);
        }

        public void AddDocument(AddInfoReport aAddInfo, string aFileName)
        {
            // The document name defaults to the bare file name; for example, "C:\scans\id.pdf"
            // becomes "id.pdf".
            string vDocumentName = System.IO.Path.GetFileName(aFileName);
            AddDocument(aAddInfo, vDocumentName, aFileName);
        }

        public void AddDocument(AddInfoReport aAddInfoReport, string aDocumentName, string aFileName)
        {
            string[] vDocuments = new LorraVan.Business.AddInfoData().GetDocuments(aAddInfoReport);

            // Both sides are lowercased, so "ID.PDF" and "id.pdf" count as the same document and
            // the add is refused with an Exception.
            foreach (string vDocumentName in vDocuments)
            {
                if (vDocumentName.ToLower() == aDocumentName.ToLower())
                {
                    throw new Exception("Document already exists");
                }
            }

            // The data layer takes the file path before the document name, which is the reverse of
            // this method's parameter order.
            new LorraVan.Business.AddInfoData().AddDocument(aAddInfoReport, aFileName, aDocumentName);
        }

        public void DeleteDocument(AddInfoReport aAddInfoReport, string aDocumentName)
        {
            Boolean vFound = false;

            string[] vDocuments = new LorraVan.Business.AddInfoData().GetDocuments(aAddInfoReport);

            foreach (string vDocumentName in vDocuments)
            {
                if (vDocumentName.ToLower() == aDocumentName.ToLower())
                {
                    vFound = true;
                    break;
                }
            }

            // An empty document list always ends here, so deleting from a report that has no
            // documents throws.
            if (vFound == false)
            {
                throw new Exception("Document does not exist");
            }

            new LorraVan.Business.AddInfoData().DeleteDocument(aAddInfoReport, aDocumentName);
        }

        public String[] GetDocuments(AddInfoReport aAddInfoReport)
        {
            return new LorraVan.Business.AddInfoData().GetDocuments(aAddInfoReport);
        }

        public void ExportDocument(AddInfoReport aAddInfoReport, string aDocumentName, string aFileName)
        {
            new LorraVan.Business.AddInfoData().ExportDocument(aAddInfoReport, aDocumentName, aFileName);
        }
    }
}
