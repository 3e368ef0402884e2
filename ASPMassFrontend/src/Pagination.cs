/*
 * Turns a page number into a page count and a row offset.
 */
using System;

namespace ASPMassFrontend
{
    /// <summary>
    /// Summary description for Pagination
    /// </summary>
    public class Pagination
    {
        public static int GetPages(int pageID, int totalProducts, int perPage, out int offset)
        {
            // For example, 25 products at 10 per page gives 3 pages, and page 2 gives offset 10.
            int totalPages = (int)Math.Ceiling((decimal)totalProducts / perPage);
            offset = ((pageID - 1) * perPage);
            return totalPages;
        }
    }
}
