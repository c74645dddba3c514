/*
 * Adds nothing to List<InquiryDuplicate> except the Serializable mark, so a list of matches can be
 * binary-serialized.
 */
using System;
using System.Collections.Generic;

namespace LorraVan.Business
{
    /// <summary>
    /// List of duplicate-inquiry matches.
    /// </summary>
    [Serializable]
    public class InquiryDuplicateList : List<InquiryDuplicate>
    {
        public InquiryDuplicateList()
            : base()
        {
        }
    }
}
