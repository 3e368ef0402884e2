-- Stored procedures of the storefront (ASPMassFrontend), the newsletter library and the newsletter
-- sender, including those the administration shares with them. Load after CyvoRio.sql and Admin.sql:
-- mariadb < Frontend.sql
-- Parameters carry the names the C# sends (without '@'); columns are qualified with a table alias
-- because a parameter hides a column of the same name. XML id lists are read with ExtractValue.
-- A result read into a DataTable keys its rows on the key columns of a single table, so every
-- result selects the whole key of the table its key columns come from.
USE CyvoRio;

DELIMITER $$

-- ================================================================ destinations

-- A destination holds a state when it lists the state, or lists its country and no state of it.
DROP FUNCTION IF EXISTS DestinationHasState$$
CREATE FUNCTION DestinationHasState(DestID INT, StID INT) RETURNS TINYINT(1) READS SQL DATA
BEGIN
  RETURN EXISTS (SELECT 1 FROM DestinationsStates ds WHERE ds.DestinationID = DestID AND ds.StateID = StID)
    OR (EXISTS (SELECT 1 FROM States s JOIN DestinationsCountries dc ON dc.CountryID = s.CountryID
                WHERE s.StateID = StID AND dc.DestinationID = DestID)
        AND NOT EXISTS (SELECT 1 FROM States s JOIN States s2 ON s2.CountryID = s.CountryID
                        JOIN DestinationsStates ds ON ds.StateID = s2.StateID
                        WHERE s.StateID = StID AND ds.DestinationID = DestID));
END$$

-- A destination holds a city when it lists the city, or holds its state and lists no city of it.
DROP FUNCTION IF EXISTS DestinationHasCity$$
CREATE FUNCTION DestinationHasCity(DestID INT, CtID INT) RETURNS TINYINT(1) READS SQL DATA
BEGIN
  RETURN EXISTS (SELECT 1 FROM DestinationsCities dc WHERE dc.DestinationID = DestID AND dc.CityID = CtID)
    OR EXISTS (SELECT 1 FROM Cities c WHERE c.CityID = CtID AND DestinationHasState(DestID, c.StateID)
               AND NOT EXISTS (SELECT 1 FROM Cities c2 JOIN DestinationsCities dc ON dc.CityID = c2.CityID
                               WHERE c2.StateID = c.StateID AND dc.DestinationID = DestID));
END$$

-- DestinationID 0 lists every country, state and city.
DROP PROCEDURE IF EXISTS GetDestinationCountries$$
CREATE PROCEDURE GetDestinationCountries(DestinationID INT)
BEGIN
  SELECT c.CountryID, c.CountryName FROM Countries c
  WHERE DestinationID = 0
     OR EXISTS (SELECT 1 FROM DestinationsCountries dc WHERE dc.DestinationID = DestinationID AND dc.CountryID = c.CountryID)
  ORDER BY c.CountryName;
END$$

DROP PROCEDURE IF EXISTS GetDestinationStates$$
CREATE PROCEDURE GetDestinationStates(DestinationID INT, CountryID INT)
BEGIN
  SELECT s.StateID, s.StateName FROM States s
  WHERE s.CountryID = CountryID AND (DestinationID = 0 OR DestinationHasState(DestinationID, s.StateID))
  ORDER BY s.StateName;
END$$

DROP PROCEDURE IF EXISTS GetDestinationCities$$
CREATE PROCEDURE GetDestinationCities(DestinationID INT, StateID INT)
BEGIN
  SELECT c.CityID, c.CityName FROM Cities c
  WHERE c.StateID = StateID AND (DestinationID = 0 OR DestinationHasCity(DestinationID, c.CityID))
  ORDER BY c.CityName;
END$$

DROP PROCEDURE IF EXISTS GetCityIDDestinations$$
CREATE PROCEDURE GetCityIDDestinations(CityID INT)
BEGIN
  SELECT d.DestinationID FROM Destinations d WHERE DestinationHasCity(d.DestinationID, CityID);
END$$

DROP PROCEDURE IF EXISTS GetStateIDDestinations$$
CREATE PROCEDURE GetStateIDDestinations(StateID INT)
BEGIN
  SELECT d.DestinationID FROM Destinations d WHERE DestinationHasState(d.DestinationID, StateID);
END$$

-- ================================================================ taxes

DROP PROCEDURE IF EXISTS Front_Taxes_GetProductSelectedTaxes$$
CREATE PROCEDURE Front_Taxes_GetProductSelectedTaxes(ProductID INT)
BEGIN
  SELECT t.TaxID, t.TaxName, t.TaxDetails, t.TaxCode FROM ProductsTaxes pt JOIN Taxes t ON t.TaxID = pt.TaxID
  WHERE pt.ProductID = ProductID AND t.Taxavailable = 1
  ORDER BY t.TaxName;
END$$

DROP PROCEDURE IF EXISTS GetAllAvailableTaxes$$
CREATE PROCEDURE GetAllAvailableTaxes()
BEGIN
  SELECT t.TaxID, t.TaxName, t.TaxDetails, t.TaxCode, t.TaxReg, t.DependsOn, t.Taxavailable
  FROM Taxes t WHERE t.Taxavailable = 1
  ORDER BY t.TaxID;
END$$

DROP PROCEDURE IF EXISTS GetTaxFormulasForCityID$$
CREATE PROCEDURE GetTaxFormulasForCityID(TaxID INT, CityID INT)
BEGIN
  SELECT td.DestinationID, td.DestinationFormula FROM TaxesDestinations td
  WHERE td.TaxID = TaxID AND DestinationHasCity(td.DestinationID, CityID)
  ORDER BY td.DestinationID;
END$$

DROP PROCEDURE IF EXISTS GetTaxFormulasForStateID$$
CREATE PROCEDURE GetTaxFormulasForStateID(TaxID INT, StateID INT)
BEGIN
  SELECT td.DestinationID, td.DestinationFormula FROM TaxesDestinations td
  WHERE td.TaxID = TaxID AND DestinationHasState(td.DestinationID, StateID)
  ORDER BY td.DestinationID;
END$$

DROP PROCEDURE IF EXISTS GetOveralTaxes$$
CREATE PROCEDURE GetOveralTaxes()
BEGIN
  SELECT ot.TaxID FROM OveralTaxes ot ORDER BY ot.TaxID;
END$$

-- ================================================================ sections and categories

DROP PROCEDURE IF EXISTS Front_Sections_GetSubSections$$
CREATE PROCEDURE Front_Sections_GetSubSections(CategoryID INT)
BEGIN
  SELECT c.CategoryID, c.CategoryName, c.CategoryURL, c.CategoryDesc, c.ParentID, c.SectionID
  FROM Categories c WHERE c.ParentID = CategoryID AND c.CategoryAvailable = 1
  ORDER BY c.CategoryOrder, c.CategoryName;
END$$

-- The category tree of the storefront; ParentID 0 marks a section.
DROP PROCEDURE IF EXISTS Front_Sections_GetAllCategories$$
CREATE PROCEDURE Front_Sections_GetAllCategories()
BEGIN
  SELECT c.CategoryID, c.ParentID, c.SectionID, c.CategoryName, c.CategoryURL
  FROM Categories c WHERE c.CategoryAvailable = 1
  ORDER BY c.CategoryOrder, c.CategoryName;
END$$

DROP PROCEDURE IF EXISTS Front_Sections_GetSection$$
CREATE PROCEDURE Front_Sections_GetSection(CategoryID INT)
BEGIN
  SELECT c.* FROM Categories c WHERE c.CategoryID = CategoryID;
END$$

DROP PROCEDURE IF EXISTS Front_Sections_GetTopProducts$$
CREATE PROCEDURE Front_Sections_GetTopProducts(CategoryID INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM ProductsTop pt JOIN Product p ON p.ProductID = pt.ProductID
  WHERE pt.CategoryID = CategoryID AND p.ProductIsHidden = 0
  ORDER BY p.ProductName;
END$$

DROP PROCEDURE IF EXISTS Front_Sections_GetCategoryContent$$
CREATE PROCEDURE Front_Sections_GetCategoryContent(CategoryID INT)
BEGIN
  SELECT cc.CategoryID, cc.Position, cc.Content FROM CategoryContent cc WHERE cc.CategoryID = CategoryID;
END$$

DROP PROCEDURE IF EXISTS Front_Sections_GetTopProductsCount$$
CREATE PROCEDURE Front_Sections_GetTopProductsCount(CategoryID INT)
BEGIN
  SELECT COUNT(*) AS Total FROM ProductsTop pt JOIN Product p ON p.ProductID = pt.ProductID
  WHERE pt.CategoryID = CategoryID AND p.ProductIsHidden = 0;
END$$

-- Top products of every category (the home page top list, CategoryID 0, is left out).
DROP PROCEDURE IF EXISTS Front_Sections_GetTopCategoriesProducts$$
CREATE PROCEDURE Front_Sections_GetTopCategoriesProducts()
BEGIN
  SELECT pt.CategoryID, pt.ProductID, p.ProductName, p.ProductURL, p.ProductPrice
  FROM ProductsTop pt JOIN Product p ON p.ProductID = pt.ProductID
  WHERE pt.CategoryID <> 0 AND p.ProductIsHidden = 0
  ORDER BY pt.CategoryID, p.ProductName;
END$$

DROP PROCEDURE IF EXISTS Front_Sections_GetTopCategoriesIDsProducts$$
CREATE PROCEDURE Front_Sections_GetTopCategoriesIDsProducts()
BEGIN
  SELECT pt.CategoryID, pt.ProductID FROM ProductsTop pt JOIN Product p ON p.ProductID = pt.ProductID
  WHERE pt.CategoryID <> 0 AND p.ProductIsHidden = 0
  ORDER BY pt.CategoryID, pt.ProductID;
END$$

DROP PROCEDURE IF EXISTS Front_Specifications_GetCategorySpecifications$$
CREATE PROCEDURE Front_Specifications_GetCategorySpecifications(CategoryID INT)
BEGIN
  SELECT sc.SpecCatID, sc.SpecCatName, s.SpecID, s.SpecName, s.SpecType
  FROM SpecificationsCategories sc JOIN Specifications s ON s.SpecCatID = sc.SpecCatID
  WHERE sc.CategoryID = CategoryID
  ORDER BY sc.SpecCatID, s.SpecID;
END$$

-- ================================================================ product lists
-- Lists return ProductID, ProductName, ProductPrice, ProductURL and ProductSmallDescription of the
-- products not hidden. SortType: 1 name asc, 2 name desc, 3 price asc, 4 price desc, other or
-- none by name.

DROP PROCEDURE IF EXISTS Front_Products_CountProductsInCategory$$
CREATE PROCEDURE Front_Products_CountProductsInCategory(CategoryID INT)
BEGIN
  SELECT COUNT(*) AS Total FROM ProductsCategories pc JOIN Product p ON p.ProductID = pc.ProductID
  WHERE pc.CategoryID = CategoryID AND p.ProductIsHidden = 0;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetProductsIDs$$
CREATE PROCEDURE Front_Products_GetProductsIDs(CategoryID INT, `Offset` INT, `Limit` INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM ProductsCategories pc JOIN Product p ON p.ProductID = pc.ProductID
  WHERE pc.CategoryID = CategoryID AND p.ProductIsHidden = 0
  ORDER BY p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetSortProductsIDs$$
CREATE PROCEDURE Front_Products_GetSortProductsIDs(CategoryID INT, `Offset` INT, `Limit` INT, SortType SMALLINT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM ProductsCategories pc JOIN Product p ON p.ProductID = pc.ProductID
  WHERE pc.CategoryID = CategoryID AND p.ProductIsHidden = 0
  ORDER BY CASE WHEN SortType = 2 THEN p.ProductName END DESC,
           CASE WHEN SortType = 3 THEN p.ProductPrice END ASC,
           CASE WHEN SortType = 4 THEN p.ProductPrice END DESC,
           p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

DROP PROCEDURE IF EXISTS CountProductsInManufacturer$$
CREATE PROCEDURE CountProductsInManufacturer(ManufacturerID INT)
BEGIN
  SELECT COUNT(*) AS Total FROM Product p WHERE p.ProductManufacturer = ManufacturerID AND p.ProductIsHidden = 0;
END$$

-- Products of the manufacturer that are top products of any category.
DROP PROCEDURE IF EXISTS CountProductsInTopManufacturer$$
CREATE PROCEDURE CountProductsInTopManufacturer(ManufacturerID INT)
BEGIN
  SELECT COUNT(*) AS Total FROM Product p
  WHERE p.ProductManufacturer = ManufacturerID AND p.ProductIsHidden = 0
    AND EXISTS (SELECT 1 FROM ProductsTop pt WHERE pt.ProductID = p.ProductID);
END$$

DROP PROCEDURE IF EXISTS Front_Manufacturers_GetProductsIDs$$
CREATE PROCEDURE Front_Manufacturers_GetProductsIDs(ManufacturerID INT, `Offset` INT, `Limit` INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM Product p WHERE p.ProductManufacturer = ManufacturerID AND p.ProductIsHidden = 0
  ORDER BY p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

DROP PROCEDURE IF EXISTS Front_Manufacturers_GetSortProductsIDs$$
CREATE PROCEDURE Front_Manufacturers_GetSortProductsIDs(ManufacturerID INT, `Offset` INT, `Limit` INT, SortType SMALLINT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM Product p WHERE p.ProductManufacturer = ManufacturerID AND p.ProductIsHidden = 0
  ORDER BY CASE WHEN SortType = 2 THEN p.ProductName END DESC,
           CASE WHEN SortType = 3 THEN p.ProductPrice END ASC,
           CASE WHEN SortType = 4 THEN p.ProductPrice END DESC,
           p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

DROP PROCEDURE IF EXISTS GetManufacturer$$
CREATE PROCEDURE GetManufacturer(ManufacturerID INT)
BEGIN
  SELECT m.* FROM Manufacturers m WHERE m.ManufacturerID = ManufacturerID;
END$$

DROP PROCEDURE IF EXISTS GetManufacturers$$
CREATE PROCEDURE GetManufacturers()
BEGIN
  SELECT m.ManufacturerID, m.ManufacturerName, m.ManufacturerURL, m.ManufacturerAvailable
  FROM Manufacturers m ORDER BY m.ManufacturerName;
END$$

-- Every product that is a top product of some category or of the home page.
DROP PROCEDURE IF EXISTS CountTopProducts$$
CREATE PROCEDURE CountTopProducts()
BEGIN
  SELECT COUNT(*) AS TotalTopProducts FROM Product p
  WHERE p.ProductIsHidden = 0 AND EXISTS (SELECT 1 FROM ProductsTop pt WHERE pt.ProductID = p.ProductID);
END$$

DROP PROCEDURE IF EXISTS GetTopProducts$$
CREATE PROCEDURE GetTopProducts(`Offset` INT, `Limit` INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM Product p
  WHERE p.ProductIsHidden = 0 AND EXISTS (SELECT 1 FROM ProductsTop pt WHERE pt.ProductID = p.ProductID)
  ORDER BY p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

DROP PROCEDURE IF EXISTS CountNewestProducts$$
CREATE PROCEDURE CountNewestProducts()
BEGIN
  SELECT COUNT(*) AS TotalTopProducts FROM Product p WHERE p.ProductIsHidden = 0;
END$$

DROP PROCEDURE IF EXISTS GetNewestProducts$$
CREATE PROCEDURE GetNewestProducts(`Offset` INT, `Limit` INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM Product p WHERE p.ProductIsHidden = 0
  ORDER BY p.Created DESC, p.ProductID DESC
  LIMIT `Limit` OFFSET `Offset`;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetRelatedProductsIDs$$
CREATE PROCEDURE Front_Products_GetRelatedProductsIDs(ProductID INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM ProductsRelated pr JOIN Product p ON p.ProductID = pr.RelatedProductID
  WHERE pr.ProductID = ProductID AND p.ProductIsHidden = 0
  ORDER BY p.ProductName;
END$$

-- Ids: <IDS><ID>n</ID>...</IDS>; the products come back in the order of the list.
DROP PROCEDURE IF EXISTS GetValidatedProductIDsIn$$
CREATE PROCEDURE GetValidatedProductIDsIn(Ids TEXT)
BEGIN
  DECLARE idList TEXT DEFAULT REPLACE(ExtractValue(Ids, '//ID'), ' ', ',');
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM Product p WHERE FIND_IN_SET(p.ProductID, idList) AND p.ProductIsHidden = 0
  ORDER BY FIND_IN_SET(p.ProductID, idList);
END$$

-- InIDS: "3,8,12", the products left out.
DROP PROCEDURE IF EXISTS CountProductsIDsNotIn$$
CREATE PROCEDURE CountProductsIDsNotIn(CategoryID INT, InIDS TEXT)
BEGIN
  SELECT COUNT(*) AS Total FROM ProductsCategories pc JOIN Product p ON p.ProductID = pc.ProductID
  WHERE pc.CategoryID = CategoryID AND p.ProductIsHidden = 0 AND NOT FIND_IN_SET(p.ProductID, IFNULL(InIDS, ''));
END$$

DROP PROCEDURE IF EXISTS GetProductsIDsNotIn$$
CREATE PROCEDURE GetProductsIDsNotIn(CategoryID INT, InIDS TEXT, `Offset` INT, `Limit` INT)
BEGIN
  SELECT p.ProductID, p.ProductName FROM ProductsCategories pc JOIN Product p ON p.ProductID = pc.ProductID
  WHERE pc.CategoryID = CategoryID AND p.ProductIsHidden = 0 AND NOT FIND_IN_SET(p.ProductID, IFNULL(InIDS, ''))
  ORDER BY p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

-- ================================================================ details of listed products (Ids as XML)

-- A checkbox specification reads Yes or No, a select one the name of its value.
DROP PROCEDURE IF EXISTS Front_Products_GetProductsSpecifications$$
CREATE PROCEDURE Front_Products_GetProductsSpecifications(Ids TEXT)
BEGIN
  SELECT ps.ProductID, ps.SpecID, s.SpecName,
         CASE s.SpecType WHEN 2 THEN IF(ps.SpecValueID = 1, 'Yes', 'No') WHEN 3 THEN sv.SpecValue ELSE ps.SpecValue END AS SpecValue
  FROM ProductsSpecifications ps JOIN Specifications s ON s.SpecID = ps.SpecID
  LEFT JOIN SpecificationsValues sv ON sv.SpecValueID = ps.SpecValueID
  WHERE FIND_IN_SET(ps.ProductID, REPLACE(ExtractValue(Ids, '//ID'), ' ', ','))
  ORDER BY ps.ProductID, s.SpecCatID, s.SpecID;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetProductsSpecificationsFromCategory$$
CREATE PROCEDURE Front_Products_GetProductsSpecificationsFromCategory(Ids TEXT, CategoryID INT)
BEGIN
  SELECT ps.ProductID, ps.SpecID, s.SpecName,
         CASE s.SpecType WHEN 2 THEN IF(ps.SpecValueID = 1, 'Yes', 'No') WHEN 3 THEN sv.SpecValue ELSE ps.SpecValue END AS SpecValue
  FROM ProductsSpecifications ps JOIN Specifications s ON s.SpecID = ps.SpecID
  JOIN SpecificationsCategories sc ON sc.SpecCatID = s.SpecCatID
  LEFT JOIN SpecificationsValues sv ON sv.SpecValueID = ps.SpecValueID
  WHERE sc.CategoryID = CategoryID AND FIND_IN_SET(ps.ProductID, REPLACE(ExtractValue(Ids, '//ID'), ' ', ','))
  ORDER BY ps.ProductID, s.SpecCatID, s.SpecID;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetProductsVariants$$
CREATE PROCEDURE Front_Products_GetProductsVariants(Ids TEXT)
BEGIN
  SELECT pv.ProductID, pv.VariantID, v.VariantName
  FROM ProductsVariants pv JOIN Variants v ON v.VariantID = pv.VariantID
  WHERE FIND_IN_SET(pv.ProductID, REPLACE(ExtractValue(Ids, '//ID'), ' ', ','))
  ORDER BY pv.ProductID, v.VariantName;
END$$

-- StockStatus is what the stacks of the product hold beyond what is on hold.
DROP PROCEDURE IF EXISTS Front_Products_GetProductsStock$$
CREATE PROCEDURE Front_Products_GetProductsStock(Ids TEXT)
BEGIN
  SELECT p.ProductID, CAST(IFNULL(SUM(st.Stock - st.Hold), 0) AS SIGNED) AS StockStatus
  FROM Product p LEFT JOIN ProductStacks st ON st.ProductID = p.ProductID
  WHERE FIND_IN_SET(p.ProductID, REPLACE(ExtractValue(Ids, '//ID'), ' ', ','))
  GROUP BY p.ProductID;
END$$

-- The first row of a product is its main image (slot 1).
DROP PROCEDURE IF EXISTS Front_Products_GetProductsImages$$
CREATE PROCEDURE Front_Products_GetProductsImages(Ids TEXT)
BEGIN
  SELECT pi.ProductID, pi.ProductImageID, pi.ProductImage
  FROM ProductImages pi
  WHERE FIND_IN_SET(pi.ProductID, REPLACE(ExtractValue(Ids, '//ID'), ' ', ','))
  ORDER BY pi.ProductID, pi.ProductImageID;
END$$

-- ================================================================ one product

DROP PROCEDURE IF EXISTS Front_Products_GetProductData$$
CREATE PROCEDURE Front_Products_GetProductData(ProductID INT)
BEGIN
  SELECT p.* FROM Product p WHERE p.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS GetProductName$$
CREATE PROCEDURE GetProductName(ProductID INT)
BEGIN
  SELECT p.ProductID, p.ProductName FROM Product p WHERE p.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetProductImages$$
CREATE PROCEDURE Front_Products_GetProductImages(ProductID INT)
BEGIN
  SELECT pi.ProductID, pi.ProductImageID, pi.ProductImage, pi.ProductImageWidth, pi.ProductImageHeight
  FROM ProductImages pi WHERE pi.ProductID = ProductID
  ORDER BY pi.ProductImageID;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetProductStock$$
CREATE PROCEDURE Front_Products_GetProductStock(ProductID INT)
BEGIN
  SELECT CAST(IFNULL(SUM(st.Stock - st.Hold), 0) AS SIGNED) AS StockStatus
  FROM ProductStacks st WHERE st.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS Front_Products_GetProductSpecifications$$
CREATE PROCEDURE Front_Products_GetProductSpecifications(ProductID INT)
BEGIN
  SELECT sc.SpecCatID, sc.SpecCatName, s.SpecID, s.SpecName,
         CASE s.SpecType WHEN 2 THEN IF(ps.SpecValueID = 1, 'Yes', 'No') WHEN 3 THEN sv.SpecValue ELSE ps.SpecValue END AS SpecValue
  FROM ProductsSpecifications ps JOIN Specifications s ON s.SpecID = ps.SpecID
  JOIN SpecificationsCategories sc ON sc.SpecCatID = s.SpecCatID
  LEFT JOIN SpecificationsValues sv ON sv.SpecValueID = ps.SpecValueID
  WHERE ps.ProductID = ProductID
  ORDER BY sc.SpecCatID, s.SpecID;
END$$

-- Fields holding a value for the product: FieldsValue is the text, the chosen value or the chosen
-- values of a multiselect; a checkbox is FieldValueID 1 when checked.
DROP PROCEDURE IF EXISTS Front_Products_GetAllProductFields$$
CREATE PROCEDURE Front_Products_GetAllProductFields(ProductID INT)
BEGIN
  SELECT f.FieldID, f.FieldName, f.FieldType, pf.FieldValueID,
         CASE f.FieldType WHEN 3 THEN fv.FieldValue
           WHEN 4 THEN (SELECT GROUP_CONCAT(v.FieldValue ORDER BY v.FieldValueID SEPARATOR ', ')
                        FROM ProductsFieldsValues pfv JOIN FieldsValues v ON v.FieldValueID = pfv.FieldValueID
                        WHERE pfv.ProductID = ProductID AND v.FieldID = f.FieldID)
           ELSE pf.FieldValue END AS FieldsValue
  FROM Fields f
  LEFT JOIN ProductsFields pf ON pf.FieldID = f.FieldID AND pf.ProductID = ProductID
  LEFT JOIN FieldsValues fv ON fv.FieldValueID = pf.FieldValueID
  WHERE pf.ProductID IS NOT NULL
     OR (f.FieldType = 4 AND EXISTS (SELECT 1 FROM ProductsFieldsValues pfv JOIN FieldsValues v ON v.FieldValueID = pfv.FieldValueID
                                     WHERE pfv.ProductID = ProductID AND v.FieldID = f.FieldID))
  ORDER BY f.FieldID;
END$$

-- The same for the fields of one category.
DROP PROCEDURE IF EXISTS Front_Products_GetProductFields$$
CREATE PROCEDURE Front_Products_GetProductFields(ProductID INT, CategoryID INT)
BEGIN
  SELECT f.FieldID, f.FieldName, f.FieldType, pf.FieldValueID,
         CASE f.FieldType WHEN 3 THEN fv.FieldValue
           WHEN 4 THEN (SELECT GROUP_CONCAT(v.FieldValue ORDER BY v.FieldValueID SEPARATOR ', ')
                        FROM ProductsFieldsValues pfv JOIN FieldsValues v ON v.FieldValueID = pfv.FieldValueID
                        WHERE pfv.ProductID = ProductID AND v.FieldID = f.FieldID)
           ELSE pf.FieldValue END AS FieldsValue
  FROM CategoriesFields cf JOIN Fields f ON f.FieldID = cf.FieldID
  LEFT JOIN ProductsFields pf ON pf.FieldID = f.FieldID AND pf.ProductID = ProductID
  LEFT JOIN FieldsValues fv ON fv.FieldValueID = pf.FieldValueID
  WHERE cf.CategoryID = CategoryID
    AND (pf.ProductID IS NOT NULL
     OR (f.FieldType = 4 AND EXISTS (SELECT 1 FROM ProductsFieldsValues pfv JOIN FieldsValues v ON v.FieldValueID = pfv.FieldValueID
                                     WHERE pfv.ProductID = ProductID AND v.FieldID = f.FieldID)))
  ORDER BY f.FieldID;
END$$

DROP PROCEDURE IF EXISTS GetFirstProductCategoryID$$
CREATE PROCEDURE GetFirstProductCategoryID(ProductID INT)
BEGIN
  SELECT pc.ProductID, pc.CategoryID FROM ProductsCategories pc WHERE pc.ProductID = ProductID
  ORDER BY pc.CategoryID LIMIT 1;
END$$

-- ================================================================ variants, options and stock

DROP PROCEDURE IF EXISTS GetProductVariants$$
CREATE PROCEDURE GetProductVariants(ProductID INT)
BEGIN
  SELECT v.VariantID, v.VariantType AS VariantTypeID, v.VariantName, v.VariantDescription, pv.VariantPrice, pv.VariantValue
  FROM ProductsVariants pv JOIN Variants v ON v.VariantID = pv.VariantID
  WHERE pv.ProductID = ProductID
  ORDER BY v.VariantID;
END$$

DROP PROCEDURE IF EXISTS GetProductVariantValues$$
CREATE PROCEDURE GetProductVariantValues(ProductID INT, VariantID INT)
BEGIN
  SELECT vv.VariantValueID, vv.VariantValue
  FROM ProductsVariantsValues pvv JOIN VariantsValues vv ON vv.VariantValueID = pvv.VariantValueID
  WHERE pvv.ProductID = ProductID AND pvv.VariantID = VariantID
  ORDER BY vv.VariantValueID;
END$$

DROP PROCEDURE IF EXISTS GetProductVariantSourceValues$$
CREATE PROCEDURE GetProductVariantSourceValues(ProductID INT, VariantID INT)
BEGIN
  SELECT sv.VariantValueID, sv.VariantValue FROM ProductsVariantsSourceValues sv
  WHERE sv.ProductID = ProductID AND sv.VariantID = VariantID
  ORDER BY sv.VariantValueID;
END$$

DROP PROCEDURE IF EXISTS GetProductOptions$$
CREATE PROCEDURE GetProductOptions(ProductID INT)
BEGIN
  SELECT o.OptionID, o.OptionType AS OptionTypeID, o.OptionName, o.OptionDescription, po.OptionPrice, po.OptionValue
  FROM ProductsOptions po JOIN Options o ON o.OptionID = po.OptionID
  WHERE po.ProductID = ProductID
  ORDER BY o.OptionID;
END$$

DROP PROCEDURE IF EXISTS GetProductOptionValues$$
CREATE PROCEDURE GetProductOptionValues(ProductID INT, OptionID INT)
BEGIN
  SELECT ov.OptionValueID, ov.OptionValue
  FROM ProductsOptionsValues pov JOIN OptionsValues ov ON ov.OptionValueID = pov.OptionValueID
  WHERE pov.ProductID = ProductID AND pov.OptionID = OptionID
  ORDER BY ov.OptionValueID;
END$$

DROP PROCEDURE IF EXISTS GetProductOptionSourceValues$$
CREATE PROCEDURE GetProductOptionSourceValues(ProductID INT, OptionID INT)
BEGIN
  SELECT sv.OptionValueID, sv.OptionValue FROM ProductsOptionsSourceValues sv
  WHERE sv.ProductID = ProductID AND sv.OptionID = OptionID
  ORDER BY sv.OptionValueID;
END$$

DROP PROCEDURE IF EXISTS GetProductStacks$$
CREATE PROCEDURE GetProductStacks(ProductID INT)
BEGIN
  SELECT st.ProductID, st.StackID, st.Price, st.Code, st.Stock, st.Hold
  FROM ProductStacks st WHERE st.ProductID = ProductID
  ORDER BY st.StackID;
END$$

-- The value of a variant from source (type 5) is a value typed for the product.
DROP PROCEDURE IF EXISTS GetProductStackCombinations$$
CREATE PROCEDURE GetProductStackCombinations(ProductID INT, StackID INT)
BEGIN
  SELECT v.VariantID, v.VariantName, sc.VariantValueID,
         IF(v.VariantType = 5, sv.VariantValue, vv.VariantValue) AS VariantValue
  FROM StacksCombinations sc JOIN Variants v ON v.VariantID = sc.VariantID
  LEFT JOIN VariantsValues vv ON vv.VariantValueID = sc.VariantValueID
  LEFT JOIN ProductsVariantsSourceValues sv ON sv.VariantValueID = sc.VariantValueID
  WHERE sc.ProductID = ProductID AND sc.StackID = StackID
  ORDER BY v.VariantID;
END$$

-- Combinations: <Combinations><Combination><VariantID>v</VariantID><VariantValueID>x</VariantValueID>
-- </Combination>...</Combinations>, in any order. Returns the stack holding exactly these values
-- (or else one holding them all), and stack 1 when none does.
DROP PROCEDURE IF EXISTS GetStackIDFromCombinations$$
CREATE PROCEDURE GetStackIDFromCombinations(ProductID INT, Combinations TEXT)
BEGIN
  DECLARE n INT DEFAULT ExtractValue(Combinations, 'count(//Combination)');
  DECLARE i INT DEFAULT 1;
  DECLARE pairs TEXT DEFAULT '';
  DECLARE foundID INT DEFAULT 1;
  WHILE i <= n DO
    SET pairs = CONCAT(pairs, ',', ExtractValue(Combinations, CONCAT('//Combination[', i, ']/VariantID')),
                       ':', ExtractValue(Combinations, CONCAT('//Combination[', i, ']/VariantValueID')));
    SET i = i + 1;
  END WHILE;
  SELECT sc.StackID INTO foundID FROM StacksCombinations sc
  WHERE sc.ProductID = ProductID
  GROUP BY sc.StackID
  HAVING SUM(FIND_IN_SET(CONCAT(sc.VariantID, ':', sc.VariantValueID), pairs) > 0) = n
  ORDER BY COUNT(*) = n DESC, sc.StackID
  LIMIT 1;
  SELECT foundID AS StackID;
END$$

-- ================================================================ comments, requests, wish list

DROP PROCEDURE IF EXISTS Front_Comments_GetProductComments$$
CREATE PROCEDURE Front_Comments_GetProductComments(ProductID INT)
BEGIN
  SELECT c.CommentID, c.ProductID, c.UserID, c.FullName, c.Comment, c.Stars, c.Date
  FROM Comments c WHERE c.ProductID = ProductID AND c.Validated = 1
  ORDER BY c.Date DESC, c.CommentID DESC;
END$$

DROP PROCEDURE IF EXISTS Front_Comments_AddProductComment$$
CREATE PROCEDURE Front_Comments_AddProductComment(ProductID INT, UserID INT, FullName VARCHAR(255), Comment TEXT,
  Stars SMALLINT, IP VARCHAR(50), Validated TINYINT(1))
BEGIN
  INSERT INTO Comments (ProductID, UserID, FullName, Comment, Stars, IP, Validated, Date)
  VALUES (ProductID, UserID, FullName, Comment, Stars, IP, Validated, NOW());
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS AddProductRequest$$
CREATE PROCEDURE AddProductRequest(ProductID INT, FullName VARCHAR(255), Email VARCHAR(255), Subject VARCHAR(255),
  Question TEXT, IP VARCHAR(50))
BEGIN
  INSERT INTO ProductRequests (ProductID, FullName, Email, Subject, Question, IP, Date)
  VALUES (ProductID, FullName, Email, Subject, Question, IP, NOW());
END$$

DROP PROCEDURE IF EXISTS AddProductRecommandation$$
CREATE PROCEDURE AddProductRecommandation(ProductID INT, FullName VARCHAR(255), Email VARCHAR(255), IP VARCHAR(50))
BEGIN
  INSERT INTO ProductRecommendations (ProductID, FullName, Email, IP, Date)
  VALUES (ProductID, FullName, Email, IP, NOW());
END$$

-- A message of the contact form, read by the administration as a site contact.
DROP PROCEDURE IF EXISTS Front_Contact_AddContact$$
CREATE PROCEDURE Front_Contact_AddContact(Email VARCHAR(255), FullName VARCHAR(255), Subject VARCHAR(255),
  Message TEXT, IP VARCHAR(50))
BEGIN
  INSERT INTO SiteContacts (Email, FullName, Subject, Question, IP, Date)
  VALUES (Email, FullName, Subject, Message, IP, NOW());
END$$

DROP PROCEDURE IF EXISTS AddFavoriteProduct$$
CREATE PROCEDURE AddFavoriteProduct(UserID INT, ProductID INT)
BEGIN
  INSERT IGNORE INTO Favorites (UserID, ProductID, Added) VALUES (UserID, ProductID, NOW());
END$$

DROP PROCEDURE IF EXISTS CountProductsInWishList$$
CREATE PROCEDURE CountProductsInWishList(UserID INT)
BEGIN
  SELECT COUNT(*) AS Total FROM Favorites f JOIN Product p ON p.ProductID = f.ProductID
  WHERE f.UserID = UserID AND p.ProductIsHidden = 0;
END$$

DROP PROCEDURE IF EXISTS GetProductsInWishList$$
CREATE PROCEDURE GetProductsInWishList(UserID INT, `Offset` INT, `Limit` INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM Favorites f JOIN Product p ON p.ProductID = f.ProductID
  WHERE f.UserID = UserID AND p.ProductIsHidden = 0
  ORDER BY f.Added DESC, p.ProductID DESC
  LIMIT `Limit` OFFSET `Offset`;
END$$

-- ================================================================ search

-- Stores a search of the words of Term, in the given comma list of categories and their
-- subcategories or everywhere when the list is NULL, and returns its SearchID. A product matches
-- any word; a word in the name weighs most.
DROP PROCEDURE IF EXISTS Front_Search_MakeSearch$$
CREATE PROCEDURE Front_Search_MakeSearch(Term VARCHAR(255), CategoryList TEXT)
BEGIN
  DECLARE newID INT;
  DECLARE rest VARCHAR(255) DEFAULT TRIM(Term);
  DECLARE word VARCHAR(255);
  IF CategoryList IS NOT NULL THEN
    WITH RECURSIVE cats AS (
      SELECT c.CategoryID FROM Categories c WHERE FIND_IN_SET(c.CategoryID, CategoryList)
      UNION SELECT c.CategoryID FROM Categories c JOIN cats ON c.ParentID = cats.CategoryID)
    SELECT IFNULL(GROUP_CONCAT(cats.CategoryID), '') INTO CategoryList FROM cats;
  END IF;
  INSERT INTO Searches (SearchTerm, SearchDate, CategoryList) VALUES (Term, NOW(), CategoryList);
  SET newID = LAST_INSERT_ID();
  WHILE rest <> '' DO
    SET word = SUBSTRING_INDEX(rest, ' ', 1);
    SET rest = TRIM(SUBSTRING(rest, CHAR_LENGTH(word) + 1));
    INSERT INTO SearchResults (SearchID, ProductID, Relevance)
    SELECT newID, p.ProductID,
           (p.ProductName LIKE CONCAT('%', word, '%')) * 4 + (p.ProductCode LIKE CONCAT('%', word, '%')) * 2
           + (IFNULL(p.ProductSmallDescription, '') LIKE CONCAT('%', word, '%'))
           + (IFNULL(p.ProductDescription, '') LIKE CONCAT('%', word, '%'))
    FROM Product p
    WHERE p.ProductIsHidden = 0
      AND (p.ProductName LIKE CONCAT('%', word, '%') OR p.ProductCode LIKE CONCAT('%', word, '%')
           OR IFNULL(p.ProductSmallDescription, '') LIKE CONCAT('%', word, '%')
           OR IFNULL(p.ProductDescription, '') LIKE CONCAT('%', word, '%'))
      AND (CategoryList IS NULL OR EXISTS (SELECT 1 FROM ProductsCategories pc
                                           WHERE pc.ProductID = p.ProductID AND FIND_IN_SET(pc.CategoryID, CategoryList)))
    ON DUPLICATE KEY UPDATE Relevance = SearchResults.Relevance + VALUES(Relevance);
  END WHILE;
  UPDATE Searches s SET s.ProductsCount = (SELECT COUNT(*) FROM SearchResults r WHERE r.SearchID = newID)
  WHERE s.SearchID = newID;
  SELECT newID AS SearchID;
END$$

DROP PROCEDURE IF EXISTS MakeSearch_Simple$$
CREATE PROCEDURE MakeSearch_Simple(Term VARCHAR(255))
BEGIN
  CALL Front_Search_MakeSearch(Term, NULL);
END$$

DROP PROCEDURE IF EXISTS MakeSearch_Categ$$
CREATE PROCEDURE MakeSearch_Categ(Term VARCHAR(255), CategoryID INT)
BEGIN
  CALL Front_Search_MakeSearch(Term, CategoryID);
END$$

-- CategIDs: <IDs><ID>n</ID>...</IDs>
DROP PROCEDURE IF EXISTS MakeSearch_Depth$$
CREATE PROCEDURE MakeSearch_Depth(Term VARCHAR(255), CategIDs TEXT)
BEGIN
  CALL Front_Search_MakeSearch(Term, REPLACE(ExtractValue(CategIDs, '//ID'), ' ', ','));
END$$

DROP PROCEDURE IF EXISTS GetExistingSearch$$
CREATE PROCEDURE GetExistingSearch(SearchTerm VARCHAR(255), MinDate DATETIME)
BEGIN
  SELECT s.SearchID FROM Searches s WHERE s.SearchTerm = SearchTerm AND s.SearchDate >= MinDate
    AND s.CategoryList IS NULL
  ORDER BY s.SearchDate DESC, s.SearchID DESC LIMIT 1;
END$$

DROP PROCEDURE IF EXISTS GetSearchDetails$$
CREATE PROCEDURE GetSearchDetails(SearchID INT)
BEGIN
  SELECT s.SearchID, s.SearchTerm, s.SearchDate, s.ProductsCount FROM Searches s WHERE s.SearchID = SearchID;
END$$

DROP PROCEDURE IF EXISTS Front_Search_GetProductsIDs$$
CREATE PROCEDURE Front_Search_GetProductsIDs(SearchID INT, `Offset` INT, `Limit` INT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM SearchResults r JOIN Product p ON p.ProductID = r.ProductID
  WHERE r.SearchID = SearchID
  ORDER BY r.Relevance DESC, p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

-- SortType 1-4 as the other lists, 5 relevance asc, 6 or other relevance desc.
DROP PROCEDURE IF EXISTS Front_Search_GetSortProductsIDs$$
CREATE PROCEDURE Front_Search_GetSortProductsIDs(SearchID INT, `Offset` INT, `Limit` INT, SortType SMALLINT)
BEGIN
  SELECT p.ProductID, p.ProductName, p.ProductPrice, p.ProductURL, p.ProductSmallDescription
  FROM SearchResults r JOIN Product p ON p.ProductID = r.ProductID
  WHERE r.SearchID = SearchID
  ORDER BY CASE WHEN SortType = 1 THEN p.ProductName END ASC,
           CASE WHEN SortType = 2 THEN p.ProductName END DESC,
           CASE WHEN SortType = 3 THEN p.ProductPrice END ASC,
           CASE WHEN SortType = 4 THEN p.ProductPrice END DESC,
           CASE WHEN SortType = 5 THEN r.Relevance END ASC,
           r.Relevance DESC, p.ProductName, p.ProductID
  LIMIT `Limit` OFFSET `Offset`;
END$$

-- ================================================================ content, templates, URLs, payments

DROP PROCEDURE IF EXISTS GetPageDataByURL$$
CREATE PROCEDURE GetPageDataByURL(PageURL VARCHAR(125))
BEGIN
  SELECT p.* FROM Pages p WHERE p.PageURL = PageURL;
END$$

DROP PROCEDURE IF EXISTS GetTemplate$$
CREATE PROCEDURE GetTemplate(TemplateCode VARCHAR(50))
BEGIN
  SELECT t.* FROM Templates t WHERE t.TemplateCode = TemplateCode;
END$$

DROP PROCEDURE IF EXISTS GetURL$$
CREATE PROCEDURE GetURL(URL VARCHAR(125))
BEGIN
  SELECT u.URL, u.ID, u.URLType FROM URLs u WHERE u.URL = URL;
END$$

DROP PROCEDURE IF EXISTS GetPayment$$
CREATE PROCEDURE GetPayment(PaymentID INT)
BEGIN
  SELECT p.* FROM Payments p WHERE p.PaymentID = PaymentID;
END$$

-- ================================================================ users

DROP PROCEDURE IF EXISTS GetUserData$$
CREATE PROCEDURE GetUserData(UserID INT)
BEGIN
  SELECT u.UserID, u.Email, u.FullName, u.Phone, u.Active, u.SameAsBilling, u.Created FROM Users u WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS UpdateUserValidity$$
CREATE PROCEDURE UpdateUserValidity(UserID INT, Active TINYINT(1))
BEGIN
  UPDATE Users u SET u.Active = Active WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS Front_Users_UpdateContactInformation$$
CREATE PROCEDURE Front_Users_UpdateContactInformation(UserID INT, FullName VARCHAR(255), Phone VARCHAR(50), Active TINYINT(1))
BEGIN
  UPDATE Users u SET u.FullName = FullName, u.Phone = Phone, u.Active = Active WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS SetSameAsBilling$$
CREATE PROCEDURE SetSameAsBilling(UserID INT, SameAsBilling TINYINT(1))
BEGIN
  UPDATE Users u SET u.SameAsBilling = SameAsBilling WHERE u.UserID = UserID;
END$$

-- One row for an existing user, empty columns when no billing address is stored yet.
DROP PROCEDURE IF EXISTS GetUserBilling$$
CREATE PROCEDURE GetUserBilling(UserID INT)
BEGIN
  SELECT a.FullName, a.Address, a.CountryID, a.StateID, a.CityID, a.OtherCity, a.ZipCode
  FROM Users u LEFT JOIN UsersAddresses a ON a.UserID = u.UserID AND a.AddressType = 1
  WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS GetUserShipping$$
CREATE PROCEDURE GetUserShipping(UserID INT)
BEGIN
  SELECT a.FullName, a.Address, a.CountryID, a.StateID, a.CityID, a.OtherCity, a.ZipCode
  FROM Users u LEFT JOIN UsersAddresses a ON a.UserID = u.UserID AND a.AddressType = 2
  WHERE u.UserID = UserID;
END$$

-- A country, state or city 0 is stored as none.
DROP PROCEDURE IF EXISTS UpdateBillingInformation$$
CREATE PROCEDURE UpdateBillingInformation(UserID INT, Address VARCHAR(255), FullName VARCHAR(255), CountryID INT,
  StateID INT, CityID INT, OtherCity VARCHAR(125), ZipCode VARCHAR(20))
BEGIN
  INSERT INTO UsersAddresses (UserID, AddressType, FullName, Address, CountryID, StateID, CityID, OtherCity, ZipCode)
  VALUES (UserID, 1, FullName, Address, NULLIF(CountryID, 0), NULLIF(StateID, 0), NULLIF(CityID, 0), OtherCity, ZipCode)
  ON DUPLICATE KEY UPDATE FullName = VALUES(FullName), Address = VALUES(Address), CountryID = VALUES(CountryID),
    StateID = VALUES(StateID), CityID = VALUES(CityID), OtherCity = VALUES(OtherCity), ZipCode = VALUES(ZipCode);
END$$

DROP PROCEDURE IF EXISTS UpdateShippingInformation$$
CREATE PROCEDURE UpdateShippingInformation(UserID INT, Address VARCHAR(255), FullName VARCHAR(255), CountryID INT,
  StateID INT, CityID INT, OtherCity VARCHAR(125), ZipCode VARCHAR(20))
BEGIN
  INSERT INTO UsersAddresses (UserID, AddressType, FullName, Address, CountryID, StateID, CityID, OtherCity, ZipCode)
  VALUES (UserID, 2, FullName, Address, NULLIF(CountryID, 0), NULLIF(StateID, 0), NULLIF(CityID, 0), OtherCity, ZipCode)
  ON DUPLICATE KEY UPDATE FullName = VALUES(FullName), Address = VALUES(Address), CountryID = VALUES(CountryID),
    StateID = VALUES(StateID), CityID = VALUES(CityID), OtherCity = VALUES(OtherCity), ZipCode = VALUES(ZipCode);
END$$

-- Customer fields: contact fields (FieldLocation 0) are the options, billing fields are those of
-- location 1 or 3, shipping fields those of location 2 or 3. Values are kept per location 0/1/2.
DROP PROCEDURE IF EXISTS GetUserOptions$$
CREATE PROCEDURE GetUserOptions(UserID INT)
BEGIN
  SELECT f.FieldID, f.FieldType, f.FieldName, f.FieldDescription, f.FieldRequired, d.FieldValue, d.FieldValueID
  FROM UserFields f LEFT JOIN UsersFieldsData d ON d.FieldID = f.FieldID AND d.UserID = UserID AND d.FieldLocation = 0
  WHERE f.FieldLocation = 0 ORDER BY f.FieldID;
END$$

DROP PROCEDURE IF EXISTS GetUserBillingOptions$$
CREATE PROCEDURE GetUserBillingOptions(UserID INT)
BEGIN
  SELECT f.FieldID, f.FieldType, f.FieldName, f.FieldDescription, f.FieldRequired, d.FieldValue, d.FieldValueID
  FROM UserFields f LEFT JOIN UsersFieldsData d ON d.FieldID = f.FieldID AND d.UserID = UserID AND d.FieldLocation = 1
  WHERE f.FieldLocation IN (1, 3) ORDER BY f.FieldID;
END$$

DROP PROCEDURE IF EXISTS GetUserShippingOptions$$
CREATE PROCEDURE GetUserShippingOptions(UserID INT)
BEGIN
  SELECT f.FieldID, f.FieldType, f.FieldName, f.FieldDescription, f.FieldRequired, d.FieldValue, d.FieldValueID
  FROM UserFields f LEFT JOIN UsersFieldsData d ON d.FieldID = f.FieldID AND d.UserID = UserID AND d.FieldLocation = 2
  WHERE f.FieldLocation IN (2, 3) ORDER BY f.FieldID;
END$$

DROP PROCEDURE IF EXISTS GetUserFieldValues$$
CREATE PROCEDURE GetUserFieldValues(FieldID INT)
BEGIN
  SELECT v.FieldValueID, v.FieldValue FROM UserFieldsValues v WHERE v.FieldID = FieldID ORDER BY v.FieldValueID;
END$$

DROP PROCEDURE IF EXISTS UpdateUserOptionFieldValue$$
CREATE PROCEDURE UpdateUserOptionFieldValue(UserID INT, FieldID INT, FieldValue TEXT)
BEGIN
  INSERT INTO UsersFieldsData (UserID, FieldID, FieldLocation, FieldValue) VALUES (UserID, FieldID, 0, FieldValue)
  ON DUPLICATE KEY UPDATE FieldValue = VALUES(FieldValue);
END$$

DROP PROCEDURE IF EXISTS UpdateUserOptionFieldValueID$$
CREATE PROCEDURE UpdateUserOptionFieldValueID(UserID INT, FieldID INT, FieldValueID INT)
BEGIN
  INSERT INTO UsersFieldsData (UserID, FieldID, FieldLocation, FieldValueID) VALUES (UserID, FieldID, 0, FieldValueID)
  ON DUPLICATE KEY UPDATE FieldValueID = VALUES(FieldValueID);
END$$

DROP PROCEDURE IF EXISTS UpdateUserBillingFieldValue$$
CREATE PROCEDURE UpdateUserBillingFieldValue(UserID INT, FieldID INT, FieldValue TEXT)
BEGIN
  INSERT INTO UsersFieldsData (UserID, FieldID, FieldLocation, FieldValue) VALUES (UserID, FieldID, 1, FieldValue)
  ON DUPLICATE KEY UPDATE FieldValue = VALUES(FieldValue);
END$$

DROP PROCEDURE IF EXISTS UpdateUserBillingFieldValueID$$
CREATE PROCEDURE UpdateUserBillingFieldValueID(UserID INT, FieldID INT, FieldValueID INT)
BEGIN
  INSERT INTO UsersFieldsData (UserID, FieldID, FieldLocation, FieldValueID) VALUES (UserID, FieldID, 1, FieldValueID)
  ON DUPLICATE KEY UPDATE FieldValueID = VALUES(FieldValueID);
END$$

DROP PROCEDURE IF EXISTS UpdateUserShippingFieldValue$$
CREATE PROCEDURE UpdateUserShippingFieldValue(UserID INT, FieldID INT, FieldValue TEXT)
BEGIN
  INSERT INTO UsersFieldsData (UserID, FieldID, FieldLocation, FieldValue) VALUES (UserID, FieldID, 2, FieldValue)
  ON DUPLICATE KEY UPDATE FieldValue = VALUES(FieldValue);
END$$

DROP PROCEDURE IF EXISTS UpdateUserShippingFieldValueID$$
CREATE PROCEDURE UpdateUserShippingFieldValueID(UserID INT, FieldID INT, FieldValueID INT)
BEGIN
  INSERT INTO UsersFieldsData (UserID, FieldID, FieldLocation, FieldValueID) VALUES (UserID, FieldID, 2, FieldValueID)
  ON DUPLICATE KEY UPDATE FieldValueID = VALUES(FieldValueID);
END$$

-- ================================================================ passwords (compared case-sensitively)

DROP PROCEDURE IF EXISTS UpdateUserIDPassword$$
CREATE PROCEDURE UpdateUserIDPassword(UserID INT, Password VARCHAR(255))
BEGIN
  UPDATE Users u SET u.Password = Password WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS UpdateUserIDEmail$$
CREATE PROCEDURE UpdateUserIDEmail(UserID INT, Email VARCHAR(255))
BEGIN
  UPDATE Users u SET u.Email = Email WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS CheckUserIDPassword$$
CREATE PROCEDURE CheckUserIDPassword(UserID INT, Password VARCHAR(255))
BEGIN
  SELECT COUNT(*) AS UsersIDs FROM Users u WHERE u.UserID = UserID AND BINARY u.Password = Password;
END$$

DROP PROCEDURE IF EXISTS GetUserIDFromEmailAndPassword$$
CREATE PROCEDURE GetUserIDFromEmailAndPassword(Email VARCHAR(255), Password VARCHAR(255))
BEGIN
  SELECT u.UserID FROM Users u WHERE u.Email = Email AND BINARY u.Password = Password;
END$$

DROP PROCEDURE IF EXISTS GetUserIDFromEmail$$
CREATE PROCEDURE GetUserIDFromEmail(Email VARCHAR(255))
BEGIN
  SELECT u.UserID FROM Users u WHERE u.Email = Email;
END$$

-- ================================================================ orders

DROP PROCEDURE IF EXISTS GetOrderStatusName$$
CREATE PROCEDURE GetOrderStatusName(OrderStatusID SMALLINT)
BEGIN
  SELECT s.OrderStatusID, s.OrderStatusName, s.OrderStatusDetails FROM OrderStatuses s WHERE s.OrderStatusID = OrderStatusID;
END$$

-- The newest pending order of a signed-in user, or a new order (always new for UserID 0).
DROP PROCEDURE IF EXISTS Front_Orders_AddNewOrderID$$
CREATE PROCEDURE Front_Orders_AddNewOrderID(UserID INT)
BEGIN
  DECLARE openID INT DEFAULT 0;
  IF UserID > 0 THEN
    SELECT IFNULL(MAX(o.OrderID), 0) INTO openID FROM Orders o WHERE o.UserID = UserID AND o.OrderState = 0;
  END IF;
  IF openID = 0 THEN
    INSERT INTO Orders (UserID, SubmissionDate) VALUES (UserID, NOW());
    SET openID = LAST_INSERT_ID();
  END IF;
  SELECT openID;
END$$

-- PaymentID is empty while no payment method is chosen.
DROP PROCEDURE IF EXISTS GetOrderDetails$$
CREATE PROCEDURE GetOrderDetails(OrderID INT)
BEGIN
  SELECT o.OrderID, o.UserID, o.Email, o.FullName, o.Phone, o.SameAsBilling, o.OrderState, o.OrderStatusID,
         o.ShippingID, NULLIF(o.PaymentID, 0) AS PaymentID, o.DiscountID, o.BaseTotal, o.DiscountTotal, o.TaxesTotal,
         o.SubTotal, o.Weight, o.ShippingPrice, o.ShippingDiscount, o.ShippingTax, o.ShippingTotal, o.OveralTaxes,
         o.OveralDiscount, o.FinalPrice, o.DiscountInfo, o.DiscountDetails, o.SubmissionDate
  FROM Orders o WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS SetUserIDToOrderID$$
CREATE PROCEDURE SetUserIDToOrderID(OrderID INT, UserID INT)
BEGIN
  UPDATE Orders o SET o.UserID = UserID WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderOrderState$$
CREATE PROCEDURE UpdateOrderOrderState(OrderID INT, OrderState SMALLINT)
BEGIN
  UPDATE Orders o SET o.OrderState = OrderState WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderContactInformation$$
CREATE PROCEDURE UpdateOrderContactInformation(OrderID INT, Email VARCHAR(255), FullName VARCHAR(255), Phone VARCHAR(50))
BEGIN
  UPDATE Orders o SET o.Email = Email, o.FullName = FullName, o.Phone = Phone WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS SetOrderSameAsBilling$$
CREATE PROCEDURE SetOrderSameAsBilling(OrderID INT, SameAsBilling TINYINT(1))
BEGIN
  UPDATE Orders o SET o.SameAsBilling = SameAsBilling WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderShippingID$$
CREATE PROCEDURE UpdateOrderShippingID(OrderID INT, ShippingID INT)
BEGIN
  UPDATE Orders o SET o.ShippingID = ShippingID WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderPaymentID$$
CREATE PROCEDURE UpdateOrderPaymentID(OrderID INT, PaymentID INT)
BEGIN
  UPDATE Orders o SET o.PaymentID = PaymentID WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderFinalValues$$
CREATE PROCEDURE UpdateOrderFinalValues(OrderID INT, ShippingID INT, BaseTotal DECIMAL(19,4), DiscountTotal DECIMAL(19,4),
  TaxesTotal DECIMAL(19,4), SubTotal DECIMAL(19,4), Weight DECIMAL(19,4), ShippingPrice DECIMAL(19,4),
  ShippingDiscount DECIMAL(19,4), ShippingTax DECIMAL(19,4), ShippingTotal DECIMAL(19,4), OveralTaxes DECIMAL(19,4),
  FinalPrice DECIMAL(19,4))
BEGIN
  UPDATE Orders o SET o.ShippingID = ShippingID, o.BaseTotal = BaseTotal, o.DiscountTotal = DiscountTotal,
    o.TaxesTotal = TaxesTotal, o.SubTotal = SubTotal, o.Weight = Weight, o.ShippingPrice = ShippingPrice,
    o.ShippingDiscount = ShippingDiscount, o.ShippingTax = ShippingTax, o.ShippingTotal = ShippingTotal,
    o.OveralTaxes = OveralTaxes, o.FinalPrice = FinalPrice
  WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderShippingValues$$
CREATE PROCEDURE UpdateOrderShippingValues(OrderID INT, ShippingID INT, ShippingPrice DECIMAL(19,4),
  ShippingDiscount DECIMAL(19,4), ShippingTax DECIMAL(19,4), ShippingTotal DECIMAL(19,4))
BEGIN
  UPDATE Orders o SET o.ShippingID = ShippingID, o.ShippingPrice = ShippingPrice, o.ShippingDiscount = ShippingDiscount,
    o.ShippingTax = ShippingTax, o.ShippingTotal = ShippingTotal
  WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderIDDiscountID$$
CREATE PROCEDURE UpdateOrderIDDiscountID(OrderID INT, DiscountID INT)
BEGIN
  UPDATE Orders o SET o.DiscountID = DiscountID WHERE o.OrderID = OrderID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderIDDiscountValues$$
CREATE PROCEDURE UpdateOrderIDDiscountValues(OrderID INT, OveralDiscount DECIMAL(19,4), FinalPrice DECIMAL(19,4),
  DiscountInfo TEXT, DiscountDetails TEXT)
BEGIN
  UPDATE Orders o SET o.OveralDiscount = OveralDiscount, o.FinalPrice = FinalPrice, o.DiscountInfo = DiscountInfo,
    o.DiscountDetails = DiscountDetails
  WHERE o.OrderID = OrderID;
END$$

-- FinalPrice 0 has the totals worked out again.
DROP PROCEDURE IF EXISTS UpdateOrderIDRemoveDiscount$$
CREATE PROCEDURE UpdateOrderIDRemoveDiscount(OrderID INT)
BEGIN
  UPDATE Orders o SET o.DiscountID = 0, o.OveralDiscount = 0, o.DiscountInfo = NULL, o.DiscountDetails = NULL, o.FinalPrice = 0
  WHERE o.OrderID = OrderID;
END$$

-- ---------------------------------------------------------------- order lines

-- Adding a stack already in the order adds to its quantity.
DROP PROCEDURE IF EXISTS AddStackIDToOrderID$$
CREATE PROCEDURE AddStackIDToOrderID(OrderID INT, ProductID INT, StackID INT, Quantity INT, DiscountedValue DECIMAL(19,4))
BEGIN
  INSERT INTO OrdersProducts (OrderID, ProductID, StackID, Quantity, DiscountedValue, Added)
  VALUES (OrderID, ProductID, StackID, Quantity, DiscountedValue, NOW())
  ON DUPLICATE KEY UPDATE Quantity = OrdersProducts.Quantity + VALUES(Quantity), DiscountedValue = VALUES(DiscountedValue);
END$$

DROP PROCEDURE IF EXISTS UpdateStackIDOrderPrice$$
CREATE PROCEDURE UpdateStackIDOrderPrice(OrderID INT, ProductID INT, StackID INT, UnitPrice DECIMAL(19,4))
BEGIN
  UPDATE OrdersProducts op SET op.UnitPrice = UnitPrice
  WHERE op.OrderID = OrderID AND op.ProductID = ProductID AND op.StackID = StackID;
END$$

DROP PROCEDURE IF EXISTS UpdateStackIDValues$$
CREATE PROCEDURE UpdateStackIDValues(ProductID INT, StackID INT, OrderID INT, PriceWithTaxes DECIMAL(19,4),
  FinalPrice DECIMAL(19,4), ProductTax DECIMAL(19,4))
BEGIN
  UPDATE OrdersProducts op SET op.PriceWithTaxes = PriceWithTaxes, op.FinalPrice = FinalPrice, op.ProductTax = ProductTax
  WHERE op.OrderID = OrderID AND op.ProductID = ProductID AND op.StackID = StackID;
END$$

DROP PROCEDURE IF EXISTS DeleteProductFromOrder$$
CREATE PROCEDURE DeleteProductFromOrder(OrderID INT, ProductID INT, StackID INT)
BEGIN
  DELETE opo FROM OrdersProductsOptions opo
  WHERE opo.OrderID = OrderID AND opo.ProductID = ProductID AND opo.StackID = StackID;
  DELETE op FROM OrdersProducts op WHERE op.OrderID = OrderID AND op.ProductID = ProductID AND op.StackID = StackID;
END$$

-- Lines newest first.
DROP PROCEDURE IF EXISTS GetLastProductInOrder$$
CREATE PROCEDURE GetLastProductInOrder(OrderID INT)
BEGIN
  SELECT op.LineID, op.OrderID, op.ProductID, op.StackID, op.Quantity, op.UnitPrice, op.FinalPrice, op.Added,
         p.ProductName, p.ProductURL
  FROM OrdersProducts op JOIN Product p ON p.ProductID = op.ProductID
  WHERE op.OrderID = OrderID
  ORDER BY op.LineID DESC;
END$$

-- A checkbox option is stored as OptionValueID 1.
DROP PROCEDURE IF EXISTS AddOptionValueIDToStackIDInOrder$$
CREATE PROCEDURE AddOptionValueIDToStackIDInOrder(OrderID INT, ProductID INT, StackID INT, OptionID INT, OptionValueID INT)
BEGIN
  INSERT INTO OrdersProductsOptions (OrderID, ProductID, StackID, OptionID, OptionValueID, OptionValue)
  VALUES (OrderID, ProductID, StackID, OptionID, OptionValueID, NULL)
  ON DUPLICATE KEY UPDATE OptionValueID = VALUES(OptionValueID), OptionValue = NULL;
END$$

-- The text of a text option, or the comma list of the value ids of a multiselect option.
DROP PROCEDURE IF EXISTS AddOptionValueToStackIDInOrder$$
CREATE PROCEDURE AddOptionValueToStackIDInOrder(OrderID INT, ProductID INT, StackID INT, OptionID INT, OptionValue TEXT)
BEGIN
  INSERT INTO OrdersProductsOptions (OrderID, ProductID, StackID, OptionID, OptionValueID, OptionValue)
  VALUES (OrderID, ProductID, StackID, OptionID, NULL, OptionValue)
  ON DUPLICATE KEY UPDATE OptionValueID = NULL, OptionValue = VALUES(OptionValue);
END$$

DROP PROCEDURE IF EXISTS GetOrderStackOptions$$
CREATE PROCEDURE GetOrderStackOptions(OrderID INT, ProductID INT, StackID INT)
BEGIN
  SELECT o.OptionID, o.OptionType, o.OptionName, o.OptionDescription, opo.OptionValue, opo.OptionValueID
  FROM OrdersProductsOptions opo JOIN Options o ON o.OptionID = opo.OptionID
  WHERE opo.OrderID = OrderID AND opo.ProductID = ProductID AND opo.StackID = StackID
  ORDER BY o.OptionID;
END$$

-- Lines of products in a category of the discount.
DROP PROCEDURE IF EXISTS GetOrderCategoryDiscountAffectedProducts$$
CREATE PROCEDURE GetOrderCategoryDiscountAffectedProducts(OrderID INT, DiscountID INT)
BEGIN
  SELECT op.LineID, op.ProductID, op.StackID, op.Quantity, op.UnitPrice, op.DiscountedValue, op.PriceWithTaxes, op.FinalPrice
  FROM OrdersProducts op
  WHERE op.OrderID = OrderID
    AND EXISTS (SELECT 1 FROM ProductsCategories pc JOIN DiscountsCategories dc ON dc.CategoryID = pc.CategoryID
                WHERE pc.ProductID = op.ProductID AND dc.DiscountID = DiscountID)
  ORDER BY op.LineID;
END$$

DROP PROCEDURE IF EXISTS GetOrderProductDiscountAffectedProducts$$
CREATE PROCEDURE GetOrderProductDiscountAffectedProducts(OrderID INT, DiscountID INT)
BEGIN
  SELECT op.LineID, op.ProductID, op.StackID, op.Quantity, op.UnitPrice, op.DiscountedValue, op.PriceWithTaxes, op.FinalPrice
  FROM OrdersProducts op
  WHERE op.OrderID = OrderID
    AND EXISTS (SELECT 1 FROM DiscountsProducts dp WHERE dp.ProductID = op.ProductID AND dp.DiscountID = DiscountID)
  ORDER BY op.LineID;
END$$

-- Shipping methods linked to every product of In ("3,8,12"); Count is the number of products.
DROP PROCEDURE IF EXISTS GetProductsCommonShippingMethods$$
CREATE PROCEDURE GetProductsCommonShippingMethods(`In` TEXT, `Count` VARCHAR(20))
BEGIN
  SELECT s.ShippingID, s.ShippingName, s.DestinationID
  FROM Shipping s JOIN ProductsShipping ps ON ps.ShippingID = s.ShippingID
  WHERE s.ShippingAvailable = 1 AND FIND_IN_SET(ps.ProductID, `In`)
  GROUP BY s.ShippingID, s.ShippingName, s.DestinationID
  HAVING COUNT(DISTINCT ps.ProductID) = CAST(`Count` AS UNSIGNED)
  ORDER BY s.ShippingName;
END$$

-- ---------------------------------------------------------------- order addresses and fields

DROP PROCEDURE IF EXISTS GetOrderBilling$$
CREATE PROCEDURE GetOrderBilling(OrderID INT)
BEGIN
  SELECT a.FullName, a.Address, a.CountryID, a.StateID, a.CityID, a.OtherCity, a.ZipCode
  FROM OrdersAddresses a WHERE a.OrderID = OrderID AND a.AddressType = 1;
END$$

DROP PROCEDURE IF EXISTS GetOrderShipping$$
CREATE PROCEDURE GetOrderShipping(OrderID INT)
BEGIN
  SELECT a.FullName, a.Address, a.CountryID, a.StateID, a.CityID, a.OtherCity, a.ZipCode
  FROM OrdersAddresses a WHERE a.OrderID = OrderID AND a.AddressType = 2;
END$$

DROP PROCEDURE IF EXISTS GetOrderBillingAddress$$
CREATE PROCEDURE GetOrderBillingAddress(OrderID INT)
BEGIN
  SELECT a.CountryID, a.StateID, a.CityID FROM OrdersAddresses a WHERE a.OrderID = OrderID AND a.AddressType = 1;
END$$

DROP PROCEDURE IF EXISTS GetOrderShippingAddress$$
CREATE PROCEDURE GetOrderShippingAddress(OrderID INT)
BEGIN
  SELECT a.CountryID, a.StateID, a.CityID FROM OrdersAddresses a WHERE a.OrderID = OrderID AND a.AddressType = 2;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderBillingInformation$$
CREATE PROCEDURE UpdateOrderBillingInformation(OrderID INT, Address VARCHAR(255), FullName VARCHAR(255), CountryID INT,
  StateID INT, CityID INT, OtherCity VARCHAR(125), ZipCode VARCHAR(20))
BEGIN
  INSERT INTO OrdersAddresses (OrderID, AddressType, FullName, Address, CountryID, StateID, CityID, OtherCity, ZipCode)
  VALUES (OrderID, 1, FullName, Address, NULLIF(CountryID, 0), NULLIF(StateID, 0), NULLIF(CityID, 0), OtherCity, ZipCode)
  ON DUPLICATE KEY UPDATE FullName = VALUES(FullName), Address = VALUES(Address), CountryID = VALUES(CountryID),
    StateID = VALUES(StateID), CityID = VALUES(CityID), OtherCity = VALUES(OtherCity), ZipCode = VALUES(ZipCode);
END$$

DROP PROCEDURE IF EXISTS UpdateOrderShippingInformation$$
CREATE PROCEDURE UpdateOrderShippingInformation(OrderID INT, Address VARCHAR(255), FullName VARCHAR(255), CountryID INT,
  StateID INT, CityID INT, OtherCity VARCHAR(125), ZipCode VARCHAR(20))
BEGIN
  INSERT INTO OrdersAddresses (OrderID, AddressType, FullName, Address, CountryID, StateID, CityID, OtherCity, ZipCode)
  VALUES (OrderID, 2, FullName, Address, NULLIF(CountryID, 0), NULLIF(StateID, 0), NULLIF(CityID, 0), OtherCity, ZipCode)
  ON DUPLICATE KEY UPDATE FullName = VALUES(FullName), Address = VALUES(Address), CountryID = VALUES(CountryID),
    StateID = VALUES(StateID), CityID = VALUES(CityID), OtherCity = VALUES(OtherCity), ZipCode = VALUES(ZipCode);
END$$

-- Order fields are the customer fields, with the same locations as GetUserOptions.
DROP PROCEDURE IF EXISTS GetOrderOptions$$
CREATE PROCEDURE GetOrderOptions(OrderID INT)
BEGIN
  SELECT f.FieldID, f.FieldType, f.FieldName, f.FieldDescription, f.FieldRequired, d.FieldValue, d.FieldValueID
  FROM UserFields f LEFT JOIN OrdersFieldsData d ON d.FieldID = f.FieldID AND d.OrderID = OrderID AND d.FieldLocation = 0
  WHERE f.FieldLocation = 0 ORDER BY f.FieldID;
END$$

DROP PROCEDURE IF EXISTS GetOrderBillingOptions$$
CREATE PROCEDURE GetOrderBillingOptions(OrderID INT)
BEGIN
  SELECT f.FieldID, f.FieldType, f.FieldName, f.FieldDescription, f.FieldRequired, d.FieldValue, d.FieldValueID
  FROM UserFields f LEFT JOIN OrdersFieldsData d ON d.FieldID = f.FieldID AND d.OrderID = OrderID AND d.FieldLocation = 1
  WHERE f.FieldLocation IN (1, 3) ORDER BY f.FieldID;
END$$

DROP PROCEDURE IF EXISTS GetOrderShippingOptions$$
CREATE PROCEDURE GetOrderShippingOptions(OrderID INT)
BEGIN
  SELECT f.FieldID, f.FieldType, f.FieldName, f.FieldDescription, f.FieldRequired, d.FieldValue, d.FieldValueID
  FROM UserFields f LEFT JOIN OrdersFieldsData d ON d.FieldID = f.FieldID AND d.OrderID = OrderID AND d.FieldLocation = 2
  WHERE f.FieldLocation IN (2, 3) ORDER BY f.FieldID;
END$$

-- Every stored field value of the order, with the name of a chosen value.
DROP PROCEDURE IF EXISTS GetOrderOptionsInfo$$
CREATE PROCEDURE GetOrderOptionsInfo(OrderID INT)
BEGIN
  SELECT d.OrderID, d.FieldID, d.FieldLocation, f.FieldName, f.FieldType, d.FieldValue, d.FieldValueID,
         v.FieldValue AS FieldValueName
  FROM OrdersFieldsData d JOIN UserFields f ON f.FieldID = d.FieldID
  LEFT JOIN UserFieldsValues v ON v.FieldValueID = d.FieldValueID AND v.FieldID = d.FieldID
  WHERE d.OrderID = OrderID
  ORDER BY d.FieldLocation, d.FieldID;
END$$

DROP PROCEDURE IF EXISTS UpdateOrderOptionFieldValue$$
CREATE PROCEDURE UpdateOrderOptionFieldValue(OrderID INT, FieldID INT, FieldValue TEXT)
BEGIN
  INSERT INTO OrdersFieldsData (OrderID, FieldID, FieldLocation, FieldValue) VALUES (OrderID, FieldID, 0, FieldValue)
  ON DUPLICATE KEY UPDATE FieldValue = VALUES(FieldValue);
END$$

DROP PROCEDURE IF EXISTS UpdateOrderOptionFieldValueID$$
CREATE PROCEDURE UpdateOrderOptionFieldValueID(OrderID INT, FieldID INT, FieldValueID INT)
BEGIN
  INSERT INTO OrdersFieldsData (OrderID, FieldID, FieldLocation, FieldValueID) VALUES (OrderID, FieldID, 0, FieldValueID)
  ON DUPLICATE KEY UPDATE FieldValueID = VALUES(FieldValueID);
END$$

DROP PROCEDURE IF EXISTS UpdateOrderBillingFieldValue$$
CREATE PROCEDURE UpdateOrderBillingFieldValue(OrderID INT, FieldID INT, FieldValue TEXT)
BEGIN
  INSERT INTO OrdersFieldsData (OrderID, FieldID, FieldLocation, FieldValue) VALUES (OrderID, FieldID, 1, FieldValue)
  ON DUPLICATE KEY UPDATE FieldValue = VALUES(FieldValue);
END$$

DROP PROCEDURE IF EXISTS UpdateOrderBillingFieldValueID$$
CREATE PROCEDURE UpdateOrderBillingFieldValueID(OrderID INT, FieldID INT, FieldValueID INT)
BEGIN
  INSERT INTO OrdersFieldsData (OrderID, FieldID, FieldLocation, FieldValueID) VALUES (OrderID, FieldID, 1, FieldValueID)
  ON DUPLICATE KEY UPDATE FieldValueID = VALUES(FieldValueID);
END$$

DROP PROCEDURE IF EXISTS UpdateOrderShippingFieldValue$$
CREATE PROCEDURE UpdateOrderShippingFieldValue(OrderID INT, FieldID INT, FieldValue TEXT)
BEGIN
  INSERT INTO OrdersFieldsData (OrderID, FieldID, FieldLocation, FieldValue) VALUES (OrderID, FieldID, 2, FieldValue)
  ON DUPLICATE KEY UPDATE FieldValue = VALUES(FieldValue);
END$$

DROP PROCEDURE IF EXISTS UpdateOrderShippingFieldValueID$$
CREATE PROCEDURE UpdateOrderShippingFieldValueID(OrderID INT, FieldID INT, FieldValueID INT)
BEGIN
  INSERT INTO OrdersFieldsData (OrderID, FieldID, FieldLocation, FieldValueID) VALUES (OrderID, FieldID, 2, FieldValueID)
  ON DUPLICATE KEY UPDATE FieldValueID = VALUES(FieldValueID);
END$$

-- ================================================================ newsletters
-- SendNewsletter queues the recipients; the sender takes the pending newsletters and, per
-- newsletter, the queued recipients, and marks each one sent through SetNewsletterEmailSent once
-- its mail has gone, so a later run never mails it again.

DROP PROCEDURE IF EXISTS CreateNewsletter$$
CREATE PROCEDURE CreateNewsletter(NewsletterName VARCHAR(255), NewsletterSubject VARCHAR(255), TrackNewsletter TINYINT(1),
  StartDate DATETIME, EndDate DATETIME, EmailContent MEDIUMTEXT, `Groups` VARCHAR(255))
BEGIN
  INSERT INTO Newsletters (NewsletterName, NewsletterSubject, TrackNewsletter, StartDate, EndDate, EmailContent, `Groups`, NewslettedGUID)
  VALUES (NewsletterName, NewsletterSubject, TrackNewsletter, StartDate, EndDate, EmailContent, `Groups`, UUID());
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetNewsletter$$
CREATE PROCEDURE GetNewsletter(NewsletterID INT)
BEGIN
  SELECT n.* FROM Newsletters n WHERE n.NewsletterID = NewsletterID;
END$$

-- The newsletter that the public view link names by its GUID.
DROP PROCEDURE IF EXISTS GetNewsletterByGUID$$
CREATE PROCEDURE GetNewsletterByGUID(NewsletterGUID CHAR(36))
BEGIN
  SELECT n.* FROM Newsletters n WHERE n.NewslettedGUID = NewsletterGUID;
END$$

DROP PROCEDURE IF EXISTS UpdateNewsletter$$
CREATE PROCEDURE UpdateNewsletter(NewsletterID INT, NewsletterName VARCHAR(255), NewsletterSubject VARCHAR(255),
  TrackNewsletter TINYINT(1), StartDate DATETIME, EndDate DATETIME, EmailContent MEDIUMTEXT, `Groups` VARCHAR(255))
BEGIN
  UPDATE Newsletters n SET n.NewsletterName = NewsletterName, n.NewsletterSubject = NewsletterSubject,
    n.TrackNewsletter = TrackNewsletter, n.StartDate = StartDate, n.EndDate = EndDate, n.EmailContent = EmailContent,
    n.`Groups` = `Groups`
  WHERE n.NewsletterID = NewsletterID;
END$$

-- Groups: "2,5"; queues the subscribers of these groups and the extra addresses of the newsletter,
-- each address once and not again while it still waits in the queue.
DROP PROCEDURE IF EXISTS SendNewsletter$$
CREATE PROCEDURE SendNewsletter(NewsletterID INT, `Groups` VARCHAR(255))
BEGIN
  INSERT INTO NewsletterQueue (NewsletterID, Email, FullName, Created)
  SELECT NewsletterID, r.Email, MIN(r.FullName), NOW()
  FROM (SELECT s.Email, s.FullName FROM Subscribers s WHERE FIND_IN_SET(s.GroupID, `Groups`)
        UNION ALL
        SELECT a.Email, a.FullName FROM NewsletterAditionalEmails a WHERE a.NewsletterID = NewsletterID) r
  WHERE NOT EXISTS (SELECT 1 FROM NewsletterQueue q WHERE q.NewsletterID = NewsletterID AND q.Email = r.Email AND q.IsSent = 0)
  GROUP BY r.Email;
  UPDATE Newsletters n SET n.IsSent = 1 WHERE n.NewsletterID = NewsletterID;
END$$

-- Removes the newsletters that start before StartDate, with their queue and extra addresses.
DROP PROCEDURE IF EXISTS DeleteNewsletter$$
CREATE PROCEDURE DeleteNewsletter(StartDate DATETIME)
BEGIN
  DELETE q FROM NewsletterQueue q JOIN Newsletters n ON n.NewsletterID = q.NewsletterID WHERE n.StartDate < StartDate;
  DELETE a FROM NewsletterAditionalEmails a JOIN Newsletters n ON n.NewsletterID = a.NewsletterID WHERE n.StartDate < StartDate;
  DELETE n FROM Newsletters n WHERE n.StartDate < StartDate;
END$$

DROP PROCEDURE IF EXISTS DeleteNewsletterAditionalEmail$$
CREATE PROCEDURE DeleteNewsletterAditionalEmail(NewsletterID INT, Email VARCHAR(255))
BEGIN
  DELETE a FROM NewsletterAditionalEmails a WHERE a.NewsletterID = NewsletterID AND a.Email = Email;
END$$

-- Takes the address off the subscribers list.
DROP PROCEDURE IF EXISTS RemoveSubscriber$$
CREATE PROCEDURE RemoveSubscriber(Email VARCHAR(255))
BEGIN
  DELETE s FROM Subscribers s WHERE s.Email = Email;
END$$

-- Newsletters whose start date has come and end date has not passed, and that still have recipients waiting.
DROP PROCEDURE IF EXISTS GetPendingNewsletters$$
CREATE PROCEDURE GetPendingNewsletters()
BEGIN
  SELECT n.NewsletterID, n.NewsletterName, n.NewsletterSubject, n.EmailContent, n.NewslettedGUID, n.TrackNewsletter
  FROM Newsletters n
  WHERE (n.StartDate IS NULL OR n.StartDate <= NOW())
    AND (n.EndDate IS NULL OR n.EndDate >= NOW())
    AND EXISTS (SELECT 1 FROM NewsletterQueue q WHERE q.NewsletterID = n.NewsletterID AND q.IsSent = 0)
  ORDER BY n.StartDate, n.NewsletterID;
END$$

-- Returns the waiting recipients of the newsletter.
DROP PROCEDURE IF EXISTS GetPendingNewsletterEmails$$
CREATE PROCEDURE GetPendingNewsletterEmails(NewsletterID INT)
BEGIN
  SELECT q.QueueID, q.Email, q.FullName FROM NewsletterQueue q
  WHERE q.NewsletterID = NewsletterID AND q.IsSent = 0
  ORDER BY q.QueueID;
END$$

DROP PROCEDURE IF EXISTS SetNewsletterEmailSent$$
CREATE PROCEDURE SetNewsletterEmailSent(QueueID INT)
BEGIN
  UPDATE NewsletterQueue q SET q.IsSent = 1, q.SentDate = NOW() WHERE q.QueueID = QueueID;
END$$

-- ================================================================ replies and recommendations (NewsletterSender)

-- The replies waiting to be mailed: Source 1 a product request, 2 a site contact, ID its row.
DROP PROCEDURE IF EXISTS GetPendingReplies$$
CREATE PROCEDURE GetPendingReplies()
BEGIN
  SELECT 1 AS Source, r.RequestID AS ID, r.Email, r.FullName, r.ResponseSubject, r.Request
  FROM ProductRequests r WHERE r.ResponsePending = 1
  UNION ALL
  SELECT 2, c.ContactID, c.Email, c.FullName, c.ResponseSubject, c.Request
  FROM SiteContacts c WHERE c.ResponsePending = 1;
END$$

DROP PROCEDURE IF EXISTS SetReplySent$$
CREATE PROCEDURE SetReplySent(Source INT, ID INT)
BEGIN
  UPDATE ProductRequests r SET r.Responded = 1, r.ResponsePending = 0 WHERE Source = 1 AND r.RequestID = ID;
  UPDATE SiteContacts c SET c.Responded = 1, c.ResponsePending = 0 WHERE Source = 2 AND c.ContactID = ID;
END$$

-- FullName recommends the product to Email.
DROP PROCEDURE IF EXISTS GetPendingRecommendations$$
CREATE PROCEDURE GetPendingRecommendations()
BEGIN
  SELECT rc.RecommendationID, rc.Email, rc.FullName, p.ProductName, p.ProductURL
  FROM ProductRecommendations rc JOIN Product p ON p.ProductID = rc.ProductID
  WHERE rc.Sent = 0;
END$$

DROP PROCEDURE IF EXISTS SetRecommendationSent$$
CREATE PROCEDURE SetRecommendationSent(RecommendationID INT)
BEGIN
  UPDATE ProductRecommendations rc SET rc.Sent = 1 WHERE rc.RecommendationID = RecommendationID;
END$$

DELIMITER ;
