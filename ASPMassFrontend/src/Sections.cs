/*
 * Pairs a small section-ID holder with static helpers that read category and product data. Each
 * helper builds a command with BaseDB.CreateCommand and names a stored procedure. Where a helper
 * takes an ID, it adds an Int32 @CategoryID input parameter. It then runs BaseDB.ExecuteSelect and
 * returns the DataTable, rethrowing any exception from the query. The instance field and the
 * static methods share no state, so the helpers need no Sections object. CountProductsInCategory
 * reduces its result to one number, and GetCategoriesCollection returns the hierarchy built by
 * Common.
 */
using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;
using ASPMassFrontend.CategoryHierarchy;

namespace ASPMassFrontend
{
    /// <summary>
    /// Klasa reprezentuje pojedyncz¹ sekcjê konta, zwiera wszystkie pola jej dotycz¹ce ale nie jest klas¹ dostêpow¹ do danych
    /// </summary>
    public class Sections
    {
       

        /// <summary>
        /// Section identifier; 0 is the value the parameterless constructor gives it.
        /// </summary>
        private int  _sectionID;

        /// <summary>
        /// Konstruktor tworzy domniemanie pust¹ wartoœæ
        /// </summary>
        public Sections()
        {

            _sectionID = 0;
        }

        /// <summary>
        /// Konstruktor tworzy obiekt dla danej sekcji
        /// </summary>
        /// <param name="sectionID">Identyfikator sekcji</param>
        public Sections(int sectionID)
        {
            // Any integer is accepted, including 0 or negatives; nothing checks that such a
            // section exists.
            _sectionID= sectionID;
        }

        #region Wlasciwoœci

        /// <summary>
        /// Pobiera i ustawia identyfikator sekcji
        /// </summary>
        public int SectionID
        {

            get { return _sectionID; }
            set { _sectionID = value; }

        }


        #endregion Wlasciwoœci



        /// <summary>
        /// Struktura danych dla podkategorii z podawaniem parenta.
        /// </summary>
        public static DataTable AllSubcategoriesTable()
        {
            // Builds an empty schema only: four columns and no rows. Columns created by name alone
            // have type string, so whoever fills or reads CategoryID and CategoryLevel must
            // convert them.
            DataTable myTable = new DataTable("Subcategories");
            DataColumn myCol1 = new DataColumn("CategoryName");
            DataColumn myCol2 = new DataColumn("CategoryID");
            DataColumn myCol3 = new DataColumn("CategoryURL");
            DataColumn myCol4 = new DataColumn("CategoryLevel");
            
            // The order of these Add calls is the order callers see when indexing columns by
            // position.
            myTable.Columns.Add(myCol1);
            myTable.Columns.Add(myCol2);
            myTable.Columns.Add(myCol3);
            myTable.Columns.Add(myCol4);
            return myTable;
        }



        /// <summary>
        /// Pobiera podkategorie tej kategorii.
        /// </summary>

        public static DataTable GetSubCategories(int categoryID)
        {

            DbCommand dbCommand = BaseDB.CreateCommand();
            // CommandType is not set here, unlike GetSection, so the command runs with whatever
            // type BaseDB.CreateCommand gives it.
            dbCommand.CommandText = "Front_Sections_GetSubSections";
            DbParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = "@CategoryID";
            parameter.Value = categoryID;
            parameter.DbType = DbType.Int32;
            parameter.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameter);

            DataTable dataTable;

            try
            {
                // Query errors reach the caller; no partial or empty table is returned in their
                // place.
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataTable;
        }

        public static DataTable GetAllSubCategories(int categoryID)
        {
            
            // Returns null for every categoryID without querying, so callers must check for null
            // before reading rows.
            return null;



        }

        /// <summary>
        /// Pobiera katgorie g³ówn±.
        /// </summary>
        public static DataTable GetAllCategories()
        {
            DbCommand dbCommand = BaseDB.CreateCommand();
            
            dbCommand.CommandText = "Front_Sections_GetAllCategories";
            // Marked as a stored procedure call; no parameters are added to this command.
            dbCommand.CommandType = CommandType.StoredProcedure;

            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataTable;
        }

        public static DataTable GetCategoriesFromProduct()
        {
            // Returns null on every call; nothing is read.
            return null;
        }


        /// <summary>
        /// Pobiera kategorie wg podanego parametru
        /// </summary>

        public static DataTable GetSection(int categoryID)
        {

            DbCommand dbCommand = BaseDB.CreateCommand();
            dbCommand.CommandText = "Front_Sections_GetSection";
            // Same pattern as GetSubCategories but with CommandType set explicitly to
            // StoredProcedure.
            dbCommand.CommandType = CommandType.StoredProcedure;

            DbParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = "@CategoryID";
            parameter.Value = categoryID;
            parameter.DbType = DbType.Int32;
            parameter.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameter);

            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
               throw ex;
            }

            // The table is returned as is, possibly with no rows when the ID matches nothing;
            // callers decide what an empty section means.
            return dataTable;
        }

        /// <summary>
        /// Pobiera 10 najlepiej ocenionych produktów danej kategorii o wszystkbich parametrach.
        /// </summary>
        public static DataTable GetTopProducts(int categoryID)
        {

            DbCommand dbCommand = BaseDB.CreateCommand();
            // Takes the same single @CategoryID parameter as GetSection; only the procedure name
            // differs.
            dbCommand.CommandText = "Front_Sections_GetTopProducts";
            dbCommand.CommandType = CommandType.StoredProcedure;

            DbParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = "@CategoryID";
            parameter.Value = categoryID;
            parameter.DbType = DbType.Int32;
            parameter.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameter);

            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataTable;
        }



        /// <summary>
        /// Pobiera content dla danej kategorii.
        /// </summary>
        public static DataTable GetCategoryContent(int categoryID)
        {

            DbCommand dbCommand = BaseDB.CreateCommand();
            // Uses the shared parameter pattern with another procedure; the columns of the
            // returned content table come from that procedure.
            dbCommand.CommandText = "Front_Sections_GetCategoryContent";
            dbCommand.CommandType = CommandType.StoredProcedure;

            DbParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = "@CategoryID";
            parameter.Value = categoryID;
            parameter.DbType = DbType.Int32;
            parameter.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameter);

            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataTable;
        }



        /// <summary>
        /// Zlicza produkty w danej kategorii.
        /// </summary>
        public static int CountProductsInCategory(int categoryID)
        {

            DbCommand dbCommand = BaseDB.CreateCommand();
            // Reads from a count procedure with the same @CategoryID parameter; CommandType is
            // left as created.
            dbCommand.CommandText = "Front_Sections_GetTopProductsCount";

            DbParameter parameter = dbCommand.CreateParameter();
            parameter.ParameterName = "@CategoryID";
            parameter.Value = categoryID;
            parameter.DbType = DbType.Int32;
            parameter.Direction = ParameterDirection.Input;
            dbCommand.Parameters.Add(parameter);

            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }


            // An empty result gives 0 straight away, without touching the Total column.
            if(dataTable.Rows.Count>0)
            { 
            int total = 0;
           
            // Total is read as text and parsed: "42" gives 42, while DBNull (an empty string) or
            // "abc" fail TryParse and leave total at 0. A missing Total column throws instead.
            int.TryParse(dataTable.Rows[0]["Total"].ToString(), out total);
            // Only positive counts are returned; "-3" parses to -3 and falls through to the final
            // return 0, so 0 covers both no products and unusable values.
            if (total > 0)
            {
                return total;

            }
            }
            //po ni¿ej zero to najprawdopodobniej b³¹d
            return 0;

        }




        /// <summary>
        /// Pobiera produkty w danej kategorii. 10 najwy¿ej ocenionych ogó³em.
        /// </summary>
        public static DataTable GetTopCategoriesProducts()
        {

            DbCommand dbCommand = BaseDB.CreateCommand();
            // Takes no parameters, so this code does not limit the result to one category.
            dbCommand.CommandText = "Front_Sections_GetTopCategoriesProducts";

           

            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataTable;
        }


        /// <summary>
        /// Pobiera produkty w danej podkategorii.Top 10 .
        /// </summary>
        public static DataTable GetTopCategoriesIDsProducts()
        {

            DbCommand dbCommand = BaseDB.CreateCommand();
            // Also parameterless; it differs from GetTopCategoriesProducts only in the procedure
            // it names.
            dbCommand.CommandText = "Front_Sections_GetTopCategoriesIDsProducts";



            DataTable dataTable;

            try
            {
                dataTable = BaseDB.ExecuteSelect(dbCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return dataTable;
        }

        /// <summary>
        /// Pobieranie hierarchii kategorii.
        /// </summary>
        public static CategoryCollection GetCategoriesCollection()
        {
           
            // Passes 0 to Common.GetRootCategories and returns its collection unchanged; this is
            // the same collection type CategoryDataSourceView yields for data binding.
            CategoryCollection categoryCollection = Common.GetRootCategories(0);
            return categoryCollection;
            

        }
             
        

    }


}
