/*
 * Static helpers for product administration: most methods build a DbCommand with
 * BaseDB.CreateCommand, name a database routine in CommandText, attach typed parameters, run it
 * through BaseDB and pass any failure on to the caller. The database writers return true unless
 * the reported row count is -1, and the readers return the DataTable as BaseDB built it.
 * UpdateProduct registers the product URL with AdminURL before an insert and passes the resulting
 * ID to AdminURL.UpdateID afterwards. Image uploads go from UpdateImage or UpdateSecondaryImage
 * into UploadImage, which stages the file, writes cropped thumbnails through UploadTumb plus a
 * width-capped main copy, and reports the name and size that UpdateImageID takes.
 */
using System;
using System.Data;
using System.Data.Common;
using ASPMAssBase;
using System.Drawing;
using System.IO;
using FileUpload = System.Web.UI.WebControls.FileUpload;

namespace GarlaRix
{
    /// <summary>
    /// Summary description for AdminProducts
    /// </summary>
    public class AdminProducts
    {
        /// <summary>
        /// UpdateProduct passes this value to AdminURL.AddNewURL when it inserts a new product.
        /// These fields are public, static and writable, so changing one at runtime affects every
        /// later call in the process.
        /// </summary>
        public static int productsURLType = 1;
        /// <summary>
        /// Thumbnail pair stored as 120 by 100. The thumbnails UploadImage writes use their own
        /// literal sizes passed straight to UploadTumb, not these fields.
        /// </summary>
        public static int thumbWidth = 120;
        public static int thumbHeight = 100;
        /// <summary>
        /// Cap on the main image width in UploadImage. A 2000-pixel-wide upload is scaled to 1280
        /// wide, and a 900-pixel-wide upload keeps its 900. The height follows from
        /// SiteImage.ConstrainProportions either way, and maxHeight is not consulted there.
        /// </summary>
        public static int maxWidth = 1280;
        public static int maxHeight = 960;

        /// <summary>
        /// Every member is static, so an instance holds no state and is not needed to call
        /// anything.
        /// </summary>
        public AdminProducts()
        {
        }

        // Add a new product to the database or update an existing one
        public static int UpdateProduct(int productID, string productName, string productURL, string productCode, int manufacturerID,
                            decimal basePrice, int minOrder, decimal comision, decimal listPrice, string largeDesc, string smallDesc,
                            bool hideNotInStock, bool trackInventory, int stockStatus, bool specialProduct, DateTime specialProductUntil,
                            bool productAvailable, bool productHidden,
                            bool returnable, int returnableDays, DateTime modified, DateTime created)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // A productID of 0 selects the insert path and the AddNewProduct routine. Any other
            // value selects UpdateProduct and is sent as @ProductID. AddNewProduct relies on this
            // by always passing 0.
            if (productID == 0)
            {
                // The URL is registered before the product row exists, so no product ID is
                // available yet at this point. The link to the product is made after the routine
                // returns, through AdminURL.UpdateID at the end of the method.
                AdminURL.AddNewURL(productURL, productsURLType);
                myCommand.CommandText = "AddNewProduct";
            }
            else
            {
                // Only the update routine receives @ProductID, and it is added ahead of the shared
                // list. The insert routine gets the shared parameters alone.
                myCommand.CommandText = "UpdateProduct";

                // Direction is not set on this or the other parameters in this method, so each
                // keeps the DbParameter default of Input.
                DbParameter paramProductID = myCommand.CreateParameter();
                paramProductID.ParameterName = "@ProductID";
                paramProductID.Value = productID;
                paramProductID.DbType = DbType.Int32;
                myCommand.Parameters.Add(paramProductID);
            }

            // The shared parameters follow in the same order for both routines. Size limits the
            // string parameters: 125 characters for the name and the URL, and 50 for the product
            // code.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductName";
            param.Value = productName;
            param.Size = 125;
            param.DbType = DbType.String;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductURL";
            param.Value = productURL;
            param.Size = 125;
            param.DbType = DbType.String;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductCode";
            param.Value = productCode;
            param.Size = 50;
            param.DbType = DbType.String;
            myCommand.Parameters.Add(param);

            // manufacturerID arrives as an int but is bound with DbType.String and Size 50, so the
            // routine receives it under a string type rather than an integer one.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductManufacturer";
            param.Value = manufacturerID;
            param.Size = 50;
            param.DbType = DbType.String;
            myCommand.Parameters.Add(param);

            // Both prices are bound as DbType.Currency, the money type. The commission below uses
            // plain Decimal.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductPrice";
            param.Value = basePrice;
            param.DbType = DbType.Currency;
            myCommand.Parameters.Add(param);

            // minOrder, stockStatus and returnableDays are taken as int but bound as Int16, so
            // their values have to fit in -32768 to 32767 for the command to run.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductMinOrder";
            param.Value = minOrder;
            param.DbType = DbType.Int16;
            myCommand.Parameters.Add(param);

            // The commission goes as DbType.Decimal with no precision or scale set here, so the
            // provider infers them from the value.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductComision";
            param.Value = comision;
            param.DbType = DbType.Decimal;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductListPrice";
            param.Value = listPrice;
            param.DbType = DbType.Currency;
            myCommand.Parameters.Add(param);

            // Neither description sets a Size, unlike the name, URL and code above. Their length
            // is therefore not limited on the client side.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductDescription";
            param.Value = largeDesc;
            param.DbType = DbType.String;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductSmallDescription";
            param.Value = smallDesc;
            param.DbType = DbType.String;
            myCommand.Parameters.Add(param);

            // Each flag from here down is bound as DbType.Boolean and passed exactly as the caller
            // gives it. No flag is derived from another, so hideNotInStock is sent even when
            // trackInventory is false.
            param = myCommand.CreateParameter();
            param.ParameterName = "@HideNotInStock";
            param.Value = hideNotInStock;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@TrackInventory";
            param.Value = trackInventory;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            // The stock status is an int code narrowed to Int16. What each value means is decided
            // by the routine.
            param = myCommand.CreateParameter();
            param.ParameterName = "@StockStatusAction";
            param.Value = stockStatus;
            param.DbType = DbType.Int16;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductIsSpecial";
            param.Value = specialProduct;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            // The special-until date is always sent, even when specialProduct is false. It goes as
            // a plain DateTime, with no DBNull substitute for an unused date.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductIsSpecialUntil";
            param.Value = specialProductUntil;
            param.DbType = DbType.DateTime;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductIsAvailable";
            param.Value = productAvailable;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductIsHidden";
            param.Value = productHidden;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductIsReturnable";
            param.Value = returnable;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ReturnableIn";
            param.Value = returnableDays;
            param.DbType = DbType.Int16;
            myCommand.Parameters.Add(param);

            // Both timestamps come from the caller; the method does not read the clock. An edit
            // therefore has to pass the original creation date back in if it should be kept.
            param = myCommand.CreateParameter();
            param.ParameterName = "@Modified";
            param.Value = modified;
            param.DbType = DbType.DateTime;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@Created";
            param.Value = created;
            param.DbType = DbType.DateTime;
            myCommand.Parameters.Add(param);

            // Execute the query
            try
            {
                // Both routines must return the product ID as their single scalar. Int32.Parse
                // reads it as a decimal integer string, so a null or non-numeric result throws. On
                // the update path the returned value replaces the caller's productID, and that
                // value is what the method returns.
                productID = Int32.Parse(BaseDB.ExecuteScalar(myCommand));
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // This runs on both paths with the ID returned by the routine. For example, an insert
            // of the URL "red-shoes" that comes back as 57 calls UpdateID("red-shoes", 57). It is
            // reached only when the execute and the parse both succeeded.
            AdminURL.UpdateID(productURL, productID);

            // Return the new ID
            return productID;
        }

        /// <summary>
        /// Wrapper for creating a product: it takes the same arguments as UpdateProduct minus the
        /// ID and returns the ID produced by the insert routine.
        /// </summary>
        public static int AddNewProduct(string productName, string productURL, string productCode, int manufacturerID,
            decimal basePrice, int minOrder, decimal comision, decimal listPrice, string largeDesc,
            string smallDesc, bool hideNotInStock, bool trackInventory, int stockStatus, bool specialProduct,
            DateTime specialProductUntil, bool productAvailable, bool productHidden, bool returnable, int returnableDays
            , DateTime modified, DateTime created)
        {
            // Starting at 0 is what routes UpdateProduct to AddNewURL and the AddNewProduct
            // routine.
            int productID = 0;
            productID = UpdateProduct(productID, productName, productURL, productCode, manufacturerID, basePrice, minOrder, comision, listPrice,
                largeDesc, smallDesc, hideNotInStock, trackInventory, stockStatus, specialProduct, specialProductUntil,
                productAvailable, productHidden, returnable, returnableDays, modified, created);
            return productID;
        }

        // Connect product to category
        public static bool AddProductToCategory(int productID, int categoryID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "AddProductToCategory";


            // Both IDs are bound as Int32 inputs. Nothing here checks that the product or the
            // category exists; that is left to the routine.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Returns true for any count other than -1, so a call that links zero rows still
            // reports success. A failing call throws instead of returning false.
            return (rowsAffected != -1);
        }

        // Disconnect product from category
        public static bool DeleteProductFromCategory(int productID, int categoryID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "ProductRemoveCat";


            // Takes the same product and category pair as AddProductToCategory and sends it to the
            // ProductRemoveCat routine.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Removing a pair that was never linked still returns true unless the count comes back
            // as -1.
            return (rowsAffected != -1);
        }

        // Delete product from all categories
        public static bool DeleteProductsCategories(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "DeleteProductsCategories";


            // Only @ProductID is bound, so the routine gets no category to narrow the delete.
            // Links can be restored afterwards with one AddProductToCategory call per category.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // The count is not compared with the number of links, so a product with no categories
            // still returns true.
            return (rowsAffected != -1);
        }

        /// <summary>
        /// Runs the GetProductDetails routine for one product. The method reads no columns itself,
        /// so the shape of the table depends entirely on the routine.
        /// </summary>
        public static DataTable GetProductGeneralDetails(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductDetails";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                // result is assigned only here, and the catch always rethrows. The return below
                // therefore never sees an unassigned table.
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Return the result
            return result;
        }

        // Returns the categories of the specified product
        public static DataTable GetProductCategories(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductCategories";
            // The categories come back as the routine's DataTable. No row count or content is
            // checked before returning it.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                // Any database error propagates, so callers get either a table or an exception,
                // never null from this method itself.
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Return the result
            return result;
        }

        /// <summary>
        /// Returns the image rows the GetProductImages routine gives for one product. The names and
        /// sizes stored by UpdateImageID are kept under the same product and image IDs.
        /// </summary>
        public static DataTable GetProductImages(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductImages";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Return the result
            return result;
        }

        /// <summary>
        /// Returns one more than the scalar reported by GetProductImageNextID. For example, if the
        /// routine reports 3, the next image ID is 4. UpdateSecondaryImage calls this to number a
        /// new image before its files are written.
        /// </summary>
        public static int GetNextImageID(int productID)
        {
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "GetProductImageNextID";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            myCommand.Parameters.Add(param);

            // The starting 1 is overwritten on success, and the catch rethrows on failure. The
            // returned value is therefore always derived from the routine's scalar.
            int result = 1;
            try
            {
                // int.Parse throws on a null or non-integer string, and that exception reaches the
                // caller. The +1 below assumes the scalar is not int.MaxValue.
                result = int.Parse(BaseDB.ExecuteScalar(myCommand));
                result += 1;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Removes an image's files and then its database row. When imageName is the main file name
        /// UploadImage produces, for example "42_2.jpg", the paths below match the 220x165 copy and
        /// the full-size copy written for that image.
        /// </summary>
        public static bool DeleteProductImageID(int productID, int imageID, string imageName)
        {
            // The folder comes from the CartSiteDir key plus AdminTools.GetDirectotyID(productID),
            // the same folder UploadImage writes into. That match is what lets these deletes find
            // the files.
            string biggerFile = Configuration.GetKey("CartSiteDir") + "/Files/images/products/" + AdminTools.GetDirectotyID(productID) + "/thumb_220_165_" + imageName;
            string originalFile = Configuration.GetKey("CartSiteDir") + "/Files/images/products/" + AdminTools.GetDirectotyID(productID) + "/" + imageName;

            // Both deletes share one try, so if the first throws, the second is skipped.
            // Exceptions are swallowed, and the database delete below still runs. File.Delete does
            // not throw for a missing file, only for problems such as a missing directory or a
            // locked file.
            try
            {
                File.Delete(biggerFile);
                File.Delete(originalFile);
            }
            catch (Exception)
            {
            }
            // Image 1 is the only image for which UploadImage writes the 180x135, 80x60 and 60x45
            // thumbnails. That is why only image 1 has these extra files to remove.
            if (imageID == 1)
            {
                try
                {
                    //delete thumb and secundary files
                    File.Delete(Configuration.GetKey("CartSiteDir") + "/Files/images/products/" + AdminTools.GetDirectotyID(productID) + "/thumb_180_135_" + imageName);
                    // These three deletes also share a single try, so an error on one skips the
                    // ones after it.
                    File.Delete(Configuration.GetKey("CartSiteDir") + "/Files/images/products/" + AdminTools.GetDirectotyID(productID) + "/thumb_80_60_" + imageName);
                    File.Delete(Configuration.GetKey("CartSiteDir") + "/Files/images/products/" + AdminTools.GetDirectotyID(productID) + "/thumb_60_45_" + imageName);
                }
                catch (Exception) { }
            }
            // The row is removed whatever happened to the files. It is keyed by both the product
            // ID and the image ID.
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "DeleteProductImageID";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductImageID";
            param.Value = imageID;
            param.DbType = DbType.Int32;
            myCommand.Parameters.Add(param);

            // As in the other writers, -1 is the only count that yields false, and database errors
            // are rethrown rather than turned into false.
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        /// <summary>
        /// Stores an image's name and size. Its inputs match the newFileName, destWidth and
        /// destHeight outputs of UploadImage.
        /// </summary>
        public static bool UpdateImageID(int productID, int imageID, string imageName, int imageWidth, int imagHeight)
        {
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "UpdateImageID";
            // The product ID and image ID together identify the row to update. Image 1 is the one
            // that also has the small thumbnails.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductImageID";
            param.Value = imageID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductImage";
            param.Value = imageName;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Width and height are bound as Int16, so each must be at most 32767. UploadImage caps
            // the width at maxWidth, but the height stays proportional to the source.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductImageWidth";
            param.Value = imageWidth;
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductImageHeight";
            param.Value = imagHeight;
            param.DbType = DbType.Int16;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        /// <summary>
        /// Returns the shipping rows the GetProductShipping routine produces for one product,
        /// without changing them.
        /// </summary>
        public static DataTable GetProductShipping(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductShipping";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                // Errors from the select propagate. An empty result is whatever
                // BaseDB.ExecuteSelect returns for no rows.
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Return the result
            return result;
        }

        /// <summary>
        /// Calls the GetProductTaxes routine. GetProductSelectedTaxes uses a separate routine with
        /// the same single parameter, and the routines decide how their rows differ.
        /// </summary>
        public static DataTable GetProductTaxes(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductTaxes";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Return the result
            return result;
        }

        /// <summary>
        /// Same shape as GetProductTaxes but runs GetProductSelectedTaxes. The taxes written by
        /// AddProductsTax are stored under this product ID.
        /// </summary>
        public static DataTable GetProductSelectedTaxes(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductSelectedTaxes";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Return the result
            return result;
        }

        // Update product shipping and handling options
        public static bool UpdateProductSHOptions(int productID,
                                                    decimal baseWeight,
                                                    bool freeShipping,
                                                    decimal shCharges)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();


            // Set the command text
            myCommand.CommandText = "UpdateProductSHOptions";

            // Sends the product's weight, free-shipping flag and handling charge in one call. The
            // flag and the charge are independent, so the charge is not zeroed here when shipping
            // is free.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductBaseWeight";
            param.Value = baseWeight;
            param.DbType = DbType.Decimal;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductFreeShipping";
            param.Value = freeShipping;
            param.DbType = DbType.Boolean;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // The handling charge is bound as Currency like the prices, while the base weight
            // above uses plain Decimal.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductSHCharges";
            param.Value = shCharges;
            param.DbType = DbType.Currency;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // True unless the count is -1, so an unknown productID that updates nothing still
            // returns true.
            return (rowsAffected != -1);
        }

        // Update product discount settings
        public static bool UpdateProductDiscount(int productID,
                                                    bool disableDiscounts,
                                                    bool overideDiscounts,
                                                    decimal discounteValue,
                                                    bool discounteType)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();


            // Set the command text
            myCommand.CommandText = "UpdateProductDiscount";

            // Sends four discount settings for one product. discounteType is a bool, so only two
            // discount kinds can be expressed, and the routine decides which one true selects.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // disableDiscounts and overideDiscounts are sent as separate flags. Nothing here stops
            // both from being true, which leaves the precedence to the routine.
            param = myCommand.CreateParameter();
            param.ParameterName = "@DisableDiscounts";
            param.Value = disableDiscounts;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OverideDiscounts";
            param.Value = overideDiscounts;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@DiscounteValue";
            param.Value = discounteValue;
            param.DbType = DbType.Double;
            myCommand.Parameters.Add(param);

            // The type flag travels with the value, so a value of 10 means whichever of the two
            // kinds the routine assigns to this flag.
            param = myCommand.CreateParameter();
            param.ParameterName = "@DiscounteType";
            param.Value = discounteType;
            param.DbType = DbType.Boolean;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Success follows the same rule as the other writers: any count but -1 returns true.
            return (rowsAffected != -1);
        }

        // Delete all taxes from current product
        public static bool DeleteProductsTaxes(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "DeleteProductsTaxes";


            // Clears every tax link for the product in one call. Because AddProductsTax adds one
            // taxID per call, a product's tax set can be rebuilt as this delete followed by one
            // add per tax.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // A product with no taxes still returns true, since only -1 counts as failure.
            return (rowsAffected != -1);
        }

        // Adds a new tax to product
        public static bool AddProductsTax(int productID, int taxID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "AddProductsTax";


            // One call links one tax. A repeated taxID is passed through as given, and whether a
            // duplicate is rejected depends on the routine.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@TaxID";
            param.Value = taxID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // If the routine throws, for example on a duplicate link, the exception reaches the
            // caller rather than turning into false.
            return (rowsAffected != -1);
        }

        // Delete all shippings from current product
        public static bool DeleteProductsShipping(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "DeleteProductsShipping";


            // Removes every shipping link for the product, matching the all-at-once delete used
            // for taxes and categories.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return (rowsAffected != -1);
        }

        // Adds a new shipping to product
        public static bool AddProductsShipping(int productID, int shippingID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "AddProductsShipping";


            // Links one shipping method per call. The product and shipping IDs are plain Int32
            // inputs, with no existence check here.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ShippingID";
            param.Value = shippingID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Get variants for current product
        public static DataTable GetProductVariants(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductVariants";
            // Returns the variants linked to one product, as the GetProductVariants routine shapes
            // them.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        // Connect a variant to a product
        public static bool AddProductVariant(int productID, int variantID)
        {
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddProductVariant";


            // Links one variant to a product. Its values and price are set by the separate value
            // and price methods below, which key on the same product and variant pair.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            // A duplicate link shows up either as a routine error that is rethrown or as a count;
            // only -1 gives false.
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Delete variants
        public static bool DeleteProductVariant(int productID, int variantID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "DeleteProductVariant";

            // Removes the product-variant pair. Whether values and prices stored for the pair are
            // removed too is decided by the routine.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Update product variant price
        public static bool UpdateProductVariantPrice(int productID, int variantID, decimal variantPrice)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();


            // Set the command text
            myCommand.CommandText = "UpdateProductVariantPrice";

            // The product and variant IDs pick the pair whose price is changed. The price is sent
            // as Currency, like the base price in UpdateProduct.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // The variant price is bound as Currency, the same money type used for the base and
            // list prices.
            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantPrice";
            param.Value = variantPrice;
            param.DbType = DbType.Currency;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Add a new variant value to a product
        public static bool AddProductVariantValue(int productID, int variantID, string variantValue)
        {
            // Adds a free-text value for one variant of one product. AddProductVariantValueID adds
            // a value by numeric ID instead.
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddProductVariantValue";


            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // The value is sized at 255 characters here, while UpdateProductVariantDefaultValue
            // sizes its value at 125.
            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantValue";
            param.Value = variantValue;
            param.Size = 255;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Update the default product variant value
        public static bool UpdateProductVariantDefaultValue(int productID, int variantID, string variantValue)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "UpdateProductVariantDefaultValue";

            // Sets which value is the default for a variant. The value is sent as text rather than
            // as a value ID.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Sized at 125 characters, narrower than the 255 used when a variant value is added.
            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantValue";
            param.Value = variantValue;
            param.DbType = DbType.String;
            param.Size = 125;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Add a new variant value ID to a product
        public static bool AddProductVariantValueID(int productID, int variantID, int variantValueID)
        {
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddProductVariantValueID";


            // Links a value to the product and variant by its numeric ID, the ID-based counterpart
            // of AddProductVariantValue.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantValueID";
            param.Value = variantValueID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Delete variant value ID
        public static bool DeleteProductVariantValueID(int productID, int variantID, int variantValueID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "DeleteProductVariantValueID";

            // Removes one value link. The product, variant and value IDs together pick the row,
            // the same triple that AddProductVariantValueID sends.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantID";
            param.Value = variantID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@VariantValueID";
            param.Value = variantValueID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            // True unless the count is -1, so removing a value link that does not exist still
            // reports success.
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Get options for current product
        public static DataTable GetProductOptions(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductOptions";
            // Options mirror variants throughout this class: the same get, add, delete, price,
            // default, value and value ID calls, against the Option routines.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        // Connect an option to a product
        public static bool AddProductOption(int productID, int optionID)
        {
            // Links one option to a product. Its price and values are then set by the option
            // methods that key on the same pair.
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddProductOption";


            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionID";
            param.Value = optionID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Delete options
        public static bool DeleteProductOption(int productID, int optionID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "DeleteProductOption";

            // Removes the product-option pair. Any values stored for it are left to the routine.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionID";
            param.Value = optionID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Update product option price
        public static bool UpdateProductOptionPrice(int productID, int optionID, decimal optionPrice)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();


            // Set the command text
            myCommand.CommandText = "UpdateProductOptionPrice";

            // Takes the same pair as AddProductOption plus a price.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionID";
            param.Value = optionID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // The option price is bound as Currency, as are the variant and product prices.
            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionPrice";
            param.Value = optionPrice;
            param.DbType = DbType.Currency;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;

            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Update the default product option value
        public static bool UpdateProductOptionDefaultValue(int productID, int optionID, string optionValue)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "UpdateProductOptionDefaultValue";

            // Sets the default value of an option as text.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionID";
            param.Value = optionID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Limited to 125 characters, while AddProductOptionValue allows 255.
            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionValue";
            param.Value = optionValue;
            param.DbType = DbType.String;
            param.Size = 125;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Add a new option value to a product
        public static bool AddProductOptionValue(int productID, int optionID, string optionValue)
        {
            // Adds a free-text value for one option of one product.
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddProductOptionValue";


            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionID";
            param.Value = optionID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // A value longer than the Size of 255 does not fit the parameter as declared.
            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionValue";
            param.Value = optionValue;
            param.Size = 255;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Add a new option value ID to a product
        public static bool AddProductOptionValueID(int productID, int optionID, int optionValueID)
        {
            // Links an option value by numeric ID instead of by text.
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddProductOptionValueID";


            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionID";
            param.Value = optionID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionValueID";
            param.Value = optionValueID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Delete option value ID
        public static bool DeleteProductOptionValueID(int productID, int optionID, int optionValueID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "DeleteProductOptionValueID";

            // The three IDs together select the one option value link to remove.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionID";
            param.Value = optionID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@OptionValueID";
            param.Value = optionValueID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Add a free product
        public static bool AddFreeProduct(int productID, int freeProductID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddFreeProduct";


            // Links two products through AddFreeProduct. Both are plain Int32 IDs, and nothing
            // here prevents freeProductID from equalling productID.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@FreeProductID";
            param.Value = freeProductID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Delete free products
        public static bool DeleteFreeProduct(int productID, int freeProductID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "DeleteFreeProduct";

            // Removes one product and free-product pair. Other free products of the same product
            // are untouched, since both IDs are sent.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@FreeProductID";
            param.Value = freeProductID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);


            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Get free products for current product
        public static DataTable GetFreeProducts(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetFreeProducts";
            // Returns the free products the GetFreeProducts routine lists for one product.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Return the result
            return result;
        }

        // Add a related product
        public static bool AddRelatedProduct(int productID, int relatedProductID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "AddRelatedProduct";


            // Only one direction is sent, productID to relatedProductID. Whether the reverse link
            // is also stored is up to the routine.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@RelatedProductID";
            param.Value = relatedProductID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Delete related products
        public static bool DeleteRelatedProduct(int productID, int relatedProductID)
        {
            DbCommand myCommand = BaseDB.CreateCommand();
            myCommand.CommandText = "DeleteRelatedProduct";

            // Removes the single pair given. A reverse pair, if one was stored separately, needs
            // its own call.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@RelatedProductID";
            param.Value = relatedProductID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        // Get related products for current product
        public static DataTable GetRelatedProducts(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetRelatedProducts";
            // Returns the related products the GetRelatedProducts routine lists for this product.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Return the result
            return result;
        }

        /// <summary>
        /// Stores a file reference for the product. No file is read or written here; only the
        /// stored value changes.
        /// </summary>
        public static bool UpdateProductFile(int productID, string productFile)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "UpdateProductFile";

            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // The stored value is limited to 255 characters.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductFile";
            param.Value = productFile;
            param.DbType = DbType.String;
            param.Size = 255;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        /// <summary>
        /// Updates the comment flag, two web page values and the private note in one call.
        /// </summary>
        public static bool UpdateProductOtherInfo(int productID, bool enableProductComments, string productWebPage,
                                string ProductAditionalWebpage, string productPrivateInfo)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Set the command text
            myCommand.CommandText = "UpdateProductOtherInfo";

            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@EnableComments";
            param.Value = enableProductComments;
            param.DbType = DbType.Boolean;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Both web page values are limited to 255 characters. The private info below has no
            // Size, so it is not limited on the client side.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductWebpage";
            param.Value = productWebPage;
            param.DbType = DbType.String;
            param.Size = 255;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductAditionalWebpage";
            param.Value = ProductAditionalWebpage;
            param.DbType = DbType.String;
            param.Size = 255;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // All four values are sent as given, so passing null for one of them is left to the
            // provider and the routine to handle.
            param = myCommand.CreateParameter();
            param.ParameterName = "@ProductPrivateInfo";
            param.Value = productPrivateInfo;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        /// <summary>
        /// Adds one quantity break for a product. Quantity is Int32 here, unlike the Int16 minimum
        /// order in UpdateProduct.
        /// </summary>
        public static bool AddStockWholeSale(int productID, int qty, decimal reduction, bool reductionType)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();


            // Set the command text
            myCommand.CommandText = "AddStockWholeSale";

            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@Quantity";
            param.Value = qty;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // The reduction amount is a Decimal, and reductionType is a two-way flag whose meaning
            // the routine decides. A value of 5 therefore means whichever kind the flag selects.
            param = myCommand.CreateParameter();
            param.ParameterName = "@Reduction";
            param.Value = reduction;
            param.DbType = DbType.Decimal;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@ReductionType";
            param.Value = reductionType;
            param.DbType = DbType.Boolean;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return (rowsAffected != -1);
        }

        public static DataTable GetProductsCommonShippingMethods(string wherein, string count)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();


            // Set the command text
            myCommand.CommandText = "GetProductsCommonShippingMethods";

            // The parameter names here differ from the ProductID-based ones elsewhere, so callers
            // must build wherein and count in the form the routine expects.
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@In";
            param.Value = wherein;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            param = myCommand.CreateParameter();
            param.ParameterName = "@Count";
            param.Value = count;
            param.DbType = DbType.String;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            DataTable result;
            try
            {
                result = BaseDB.ExecuteSelect(myCommand);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            
            // result is only reached after a successful select, because the catch rethrows.
            return result;
        }

        /// <summary>
        /// Returns just the name of one product, or an empty string when the routine returns no
        /// rows.
        /// </summary>
        public static string GetProductName(int productID)
        {
            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();

            // Create and set the ProductID parameter
            myCommand.CommandText = "GetProductName";
            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@ProductID";
            param.Value = productID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            try
            {
                // The table is read inside the try so that a select failure propagates through the
                // same rethrow as the other methods.
                DataTable result = BaseDB.ExecuteSelect(myCommand);
                // Only the first row is used. A missing ProductName column throws from the DataRow
                // indexer, and a DBNull value becomes an empty string through ToString.
                if (result.Rows.Count > 0)
                {
                    return result.Rows[0]["ProductName"].ToString();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Reached when no rows come back, so an unknown product ID yields an empty name rather
            // than an exception.
            return "";
        }

        /// <summary>
        /// Uploads into a known image slot, imageID, and drops the bool from UploadImage. A missing
        /// file therefore shows only as an empty newFileName and sizes of 0.
        /// </summary>
        public static void UpdateImage(int productID, ref FileUpload ProductFile, int imageID,
            out int imageWidth, out int imageHeight, out string newFileName)
        {
            UploadImage(productID, ref ProductFile, imageID, out imageWidth, out imageHeight, out newFileName);
        }

        /// <summary>
        /// Adds an image in the next free slot. ProductFile is passed by ref but neither this
        /// method nor UploadImage assigns it.
        /// </summary>
        public static int UpdateSecondaryImage(int productID, ref FileUpload ProductFile,
          out int imageWidth, out int imageHeight, out string newFileName)
        {
            // The ID is fetched before the upload so the saved files carry it. For example, if
            // GetNextImageID returns 4 for product 42, the main file becomes 42_4 plus the posted
            // extension.
            int imageID = GetNextImageID(productID);
            UploadImage(productID, ref ProductFile, imageID, out imageWidth, out imageHeight, out newFileName);
            // The ID is returned even when no file was posted. In that case nothing is saved and
            // the outs are 0, 0 and an empty name.
            return imageID;
        }

        /// <summary>
        /// Saves an uploaded image for one product slot. It writes a 220x165 thumbnail for every
        /// slot, three smaller thumbnails for slot 1, and a main copy capped at maxWidth, then
        /// reports the main name and size.
        /// </summary>
        public static bool UploadImage(int productID, ref FileUpload ProductFile, int ImageID, out int destWidth, out int destHeight, out string newFileName)
        {
            // Out parameters must be assigned on both branches. Without a posted file the method
            // sets 0, 0 and an empty name and returns false.
            if (ProductFile.HasFile)
            {
                // The extension keeps its posted case and is reused in every saved file name,
                // while the check below compares it upper-cased.
                string imageExtension = Path.GetExtension(Path.GetFileName(ProductFile.FileName));
                // Only an extension that one of the image decoders reads, such as ".jpg" or ".png",
                // is written into the public image folder.
                string extensionPattern = "*" + imageExtension.ToUpperInvariant();
                // Each decoder lists patterns such as "*.JPG;*.JPEG". A posted ".jpeg" becomes
                // "*.JPEG" and matches one item of the split list. A name with no extension gives
                // just "*", which matches nothing and is rejected.
                bool isImageExtension = false;
                foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders())
                    if (Array.IndexOf(codec.FilenameExtension.ToUpperInvariant().Split(';'), extensionPattern) >= 0)
                        isImageExtension = true;
                // The check runs before anything is written to disk, so a rejected upload leaves
                // no temp file behind.
                if (!isImageExtension)
                    throw new ArgumentException("Unsupported image file type.");
                // The staging name is productID_ImageID.tmp, for example 42_1.tmp, so uploads to
                // different slots do not share a temp file. A leftover from an earlier attempt on
                // the same slot is removed first.
                string tempFile = Configuration.GetKey("CartSiteDir") + "/Files/images/products/temp/" +
                                productID.ToString() + "_" + ImageID.ToString() + ".tmp";
                if (File.Exists(tempFile))
                    File.Delete(tempFile);
                // The upload is saved to disk first because Image.FromFile below decodes from a
                // path.
                ProductFile.SaveAs(tempFile);
                // Each product gets its own folder named by AdminTools.GetDirectotyID. It is
                // created on first use so the saves below have a target.
                string updateDirectory = Configuration.GetKey("CartSiteDir") + "/Files/images/products/" +
                            AdminTools.GetDirectotyID(productID);
                if (!Directory.Exists(updateDirectory))
                    Directory.CreateDirectory(updateDirectory);
                
                // Image.FromFile keeps the temp file open until the image is disposed. A file with
                // an accepted extension but content that cannot be decoded throws here.
                Image normalPic = Image.FromFile(tempFile);

                // Only slot 1 gets the three smaller thumbnails, matching what
                // DeleteProductImageID removes for image 1. newFileName is reused as scratch for
                // each name and ends up holding the main file name.
                if (ImageID == 1)
                {
                    newFileName = "thumb_180_135_" + productID.ToString() + "_" + ImageID.ToString() + imageExtension;
                    string destPath = updateDirectory + "/" + newFileName;
                    // Each thumbnail is cropped to its target shape and scaled from the same
                    // decoded source. For product 42 with a .jpg upload, this one is
                    // thumb_180_135_42_1.jpg.
                    UploadTumb(normalPic, destPath, 180, 135);

                    newFileName = "thumb_80_60_" + productID.ToString() + "_" + ImageID.ToString() + imageExtension;
                    destPath = updateDirectory + "/" + newFileName;
                    UploadTumb(normalPic, destPath, 80, 60);

                    newFileName = "thumb_60_45_" + productID.ToString() + "_" + ImageID.ToString() + imageExtension;
                    destPath = updateDirectory + "/" + newFileName;
                    UploadTumb(normalPic, destPath, 60, 45);

                }


                // Every slot, primary or secondary, gets a 220x165 copy. DeleteProductImageID
                // removes it for any image.
                newFileName = "thumb_220_165_" + productID.ToString() + "_" + ImageID.ToString() + imageExtension;
                string destPath2 = updateDirectory + "/" + newFileName;
                UploadTumb(normalPic, destPath2, 220, 165);

                // This final value is the name callers receive: productID_ImageID plus the posted
                // extension, without a size prefix.
                newFileName = productID.ToString() + "_" + ImageID.ToString() + imageExtension;
                destPath2 = updateDirectory + "/" + newFileName;


                // The main copy keeps the source aspect ratio; unlike the thumbnails it is not
                // cropped.
                Image resizedPic = null;
                // destWidth becomes the smaller of maxWidth and the source width. For example,
                // 2000 wide becomes 1280 and 900 wide stays 900.
                destWidth = maxWidth;
                int currWidth = normalPic.Width;
                if (currWidth < destWidth)
                {
                    destWidth = currWidth;
                }

                // Scaling is driven by width. The reported width and height are read back from the
                // resized image so they match the saved file.
                resizedPic = SiteImage.ConstrainProportions(normalPic, destWidth, SiteImage.Dimensions.Width);
                destWidth = resizedPic.Width;
                destHeight = resizedPic.Height;
                // The main file is written under the same folder as the thumbnails, replacing any
                // file of the same name that already exists.
                resizedPic.Save(destPath2);

                // Both images are released before the temp delete, because the temp file stays
                // locked while normalPic is open.
                resizedPic.Dispose();
                normalPic.Dispose();

                // A failed temp delete is ignored and the upload still returns true. The next
                // upload to the same slot removes the leftover before saving.
                try
                {
                    File.Delete(tempFile);
                }
                catch (Exception)
                { }
                return true;
            }
            else
            {
                // These zero and empty outs are what UpdateImage and UpdateSecondaryImage pass
                // back when no file was posted.
                destWidth = 0;
                destHeight = 0;
                newFileName = "";
                return false;
            }
        }

        /// <summary>
        /// Writes a thumbnail of exactly the target shape by centre-cropping the source to the
        /// target aspect ratio and then scaling. It always returns true; failures surface as
        /// exceptions.
        /// </summary>
        public static bool UploadTumb(Image originalPhoto, string destinationPhoto, int destWidth, int destHeight)
        {
            int originalWidth;
            int originalHeight;
            Image resizedPhoto = null;
            Image croppedPhoto = null;
            
            originalWidth = originalPhoto.Width;
            originalHeight = originalPhoto.Height;
            
            // Both ratios are computed in decimal, so a 4:3 source and a 4:3 target such as
            // 180x135 compare as equal and skip cropping.
            decimal ratio1 = (decimal)originalWidth / (decimal)originalHeight;
            decimal ratio2 = (decimal)destWidth / (decimal)destHeight;

            // Equal ratios skip cropping and scale the source straight to destWidth. The other two
            // branches crop to the target shape first.
            int newWidth, newHeight;
            // When the source is wider than the target, the full height is kept and the width is
            // cropped to height*destWidth/destHeight around the centre, then scaled to destHeight.
            // For example, 1000x500 into 220x165 gives 500*220/165 = 666 under integer division,
            // so a 666x500 crop is scaled to height 165.
            if (ratio1 > ratio2)
            {
                newWidth = (originalHeight * destWidth) / destHeight;
                croppedPhoto = SiteImage.Crop(originalPhoto, newWidth, originalHeight, SiteImage.AnchorPosition.Center);
                resizedPhoto = SiteImage.ConstrainProportions(croppedPhoto, destHeight, SiteImage.Dimensions.Height);
            }
            else if (ratio1 < ratio2)
            {
                // When the source is taller than the target, the full width is kept and the height
                // is cropped to width*destHeight/destWidth. For example, 600x900 into 180x135
                // gives 600*135/180 = 450, so a 600x450 centre crop is scaled to height 135.
                newHeight = (originalWidth * destHeight) / destWidth;
                croppedPhoto = SiteImage.Crop(originalPhoto, originalWidth, newHeight, SiteImage.AnchorPosition.Center);
                resizedPhoto = SiteImage.ConstrainProportions(croppedPhoto, destHeight, SiteImage.Dimensions.Height);
            }
            else
                resizedPhoto = SiteImage.ConstrainProportions(originalPhoto, destWidth, SiteImage.Dimensions.Width);

            // Only the resized image is disposed here. The caller keeps ownership of
            // originalPhoto, which UploadImage reuses for several thumbnails and disposes itself.
            resizedPhoto.Save(destinationPhoto);
            resizedPhoto.Dispose();
            // Always true. Errors from SiteImage or Save propagate instead of returning false.
            return true;
        }


        // Remove a product from the top of a category
        public static bool DeleteProductTop(int productID, int categoryID)
        {

            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            // Both IDs are sent, so the removal applies only to the given category's top placement
            // of this product.
            myCommand.CommandText = "DeleteProductTop";
            DbParameter paramProductID = myCommand.CreateParameter();
            paramProductID.ParameterName = "@ProductID";
            paramProductID.Value = productID;
            paramProductID.DbType = DbType.Int32;
            paramProductID.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(paramProductID);

            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // True unless the count is -1, so removing a product that was not at the top still
            // reports success.
            return (rowsAffected != -1);
        }

        public static bool AddProductInTop(int productID, int categoryID)
        {

            // Create the command object
            DbCommand myCommand = BaseDB.CreateCommand();
            // Counterpart of DeleteProductTop with the same parameter pair. Whether adding the
            // same pair twice is accepted is left to the routine.
            myCommand.CommandText = "AddProductInTop";
            
            DbParameter paramProductID = myCommand.CreateParameter();
            paramProductID.ParameterName = "@ProductID";
            paramProductID.Value = productID;
            paramProductID.DbType = DbType.Int32;
            paramProductID.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(paramProductID);

            DbParameter param = myCommand.CreateParameter();
            param.ParameterName = "@CategoryID";
            param.Value = categoryID;
            param.DbType = DbType.Int32;
            param.Direction = ParameterDirection.Input;
            myCommand.Parameters.Add(param);

            // Execute the query
            int rowsAffected = -1;
            try
            {
                rowsAffected = BaseDB.ExecuteNonQuery(myCommand);                
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // As in the other writers, only -1 gives false, and routine errors are rethrown to the
            // caller.
            return (rowsAffected != -1);
        }


    }
}
