-- Stored procedures of the administration (GarlaRix). Load after CyvoRio.sql: mariadb < Admin.sql
-- Parameters carry the names the C# sends (without '@'); columns are qualified with a table
-- alias because a parameter hides a column of the same name. Scalars return the new ID.
USE CyvoRio;

DELIMITER $$

-- ================================================================ categories and sections

DROP PROCEDURE IF EXISTS AddNewCategory$$
CREATE PROCEDURE AddNewCategory(CategoryName VARCHAR(125), CategoryURL VARCHAR(125), CategoryDesc VARCHAR(125), SectionID INT, ParentID INT)
BEGIN
  INSERT INTO Categories (CategoryName, CategoryURL, CategoryDesc, SectionID, ParentID)
  VALUES (CategoryName, CategoryURL, CategoryDesc, SectionID, ParentID);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetCategories$$
CREATE PROCEDURE GetCategories(SectionID INT)
BEGIN
  SELECT c.* FROM Categories c
  WHERE c.SectionID = SectionID AND c.ParentID <> 0
  ORDER BY c.CategoryOrder, c.CategoryName;
END$$

-- Every section and category; ParentID 0 marks a section.
DROP PROCEDURE IF EXISTS GetAllCategories$$
CREATE PROCEDURE GetAllCategories()
BEGIN
  SELECT c.CategoryID, c.CategoryName, c.ParentID, c.SectionID, c.CategoryURL, c.CategoryOrder
  FROM Categories c
  ORDER BY c.CategoryOrder, c.CategoryName;
END$$

DROP PROCEDURE IF EXISTS GetCategory$$
CREATE PROCEDURE GetCategory(CategoryID INT)
BEGIN
  SELECT c.* FROM Categories c WHERE c.CategoryID = CategoryID;
END$$

DROP PROCEDURE IF EXISTS UpdateCategory$$
CREATE PROCEDURE UpdateCategory(CategoryName VARCHAR(125), CategoryDesc VARCHAR(125), CategoryDetails TEXT, CategoryAvailable TINYINT(1), CategoryID INT)
BEGIN
  UPDATE Categories c
  SET c.CategoryName = CategoryName, c.CategoryDesc = CategoryDesc, c.CategoryDetails = CategoryDetails,
      c.CategoryAvailable = CategoryAvailable
  WHERE c.CategoryID = CategoryID;
END$$

DROP PROCEDURE IF EXISTS UpdateCategoryImage$$
CREATE PROCEDURE UpdateCategoryImage(Image VARCHAR(125), Width INT, Height INT, CategoryID INT)
BEGIN
  UPDATE Categories c SET c.CategoryImage = Image, c.CategoryImageWidth = Width, c.CategoryImageHeight = Height
  WHERE c.CategoryID = CategoryID;
END$$

-- Required 1 attaches the product field to the category, 0 detaches it.
DROP PROCEDURE IF EXISTS UpdateCategoriesFields$$
CREATE PROCEDURE UpdateCategoriesFields(CategoryID INT, FieldID INT, Required TINYINT(1))
BEGIN
  INSERT INTO CategoriesFields (CategoryID, FieldID, Required) VALUES (CategoryID, FieldID, Required)
  ON DUPLICATE KEY UPDATE Required = VALUES(Required);
END$$

-- xml = <Items><Item id="5" Order="0"></Item>...</Items>
DROP PROCEDURE IF EXISTS ReorderCategories$$
CREATE PROCEDURE ReorderCategories(xml TEXT)
BEGIN
  DECLARE i INT DEFAULT 1;
  DECLARE n INT DEFAULT ExtractValue(xml, 'count(/Items/Item)');
  WHILE i <= n DO
    UPDATE Categories c SET c.CategoryOrder = ExtractValue(xml, CONCAT('/Items/Item[', i, ']/@Order'))
    WHERE c.CategoryID = ExtractValue(xml, CONCAT('/Items/Item[', i, ']/@id'));
    SET i = i + 1;
  END WHILE;
END$$

DROP PROCEDURE IF EXISTS UpdateCategoryContent$$
CREATE PROCEDURE UpdateCategoryContent(CategoryID INT, Content MEDIUMTEXT, Position VARCHAR(10))
BEGIN
  INSERT INTO CategoryContent (CategoryID, Position, Content) VALUES (CategoryID, Position, Content)
  ON DUPLICATE KEY UPDATE Content = VALUES(Content);
END$$

DROP PROCEDURE IF EXISTS GetCategoryContent$$
CREATE PROCEDURE GetCategoryContent(CategoryID INT)
BEGIN
  SELECT cc.Content, cc.Position FROM CategoryContent cc WHERE cc.CategoryID = CategoryID;
END$$

-- A section is a category row with ParentID 0 whose SectionID is its own ID.
DROP PROCEDURE IF EXISTS AddNewSection$$
CREATE PROCEDURE AddNewSection(CategoryName VARCHAR(125), CategoryURL VARCHAR(125), CategoryDesc VARCHAR(125))
BEGIN
  DECLARE newID INT;
  INSERT INTO Categories (CategoryName, CategoryURL, CategoryDesc, ParentID) VALUES (CategoryName, CategoryURL, CategoryDesc, 0);
  SET newID = LAST_INSERT_ID();
  UPDATE Categories c SET c.SectionID = newID WHERE c.CategoryID = newID;
  SELECT newID;
END$$

DROP PROCEDURE IF EXISTS UpdateSection$$
CREATE PROCEDURE UpdateSection(SectionName VARCHAR(125), SectionDesc VARCHAR(125), SectionDetails TEXT, SectionAvailable TINYINT(1), SectionID INT)
BEGIN
  UPDATE Categories c
  SET c.CategoryName = SectionName, c.CategoryDesc = SectionDesc, c.CategoryDetails = SectionDetails,
      c.CategoryAvailable = SectionAvailable
  WHERE c.CategoryID = SectionID;
END$$

DROP PROCEDURE IF EXISTS GetSection$$
CREATE PROCEDURE GetSection(SectionID INT)
BEGIN
  SELECT c.* FROM Categories c WHERE c.CategoryID = SectionID;
END$$

DROP PROCEDURE IF EXISTS GetSections$$
CREATE PROCEDURE GetSections()
BEGIN
  SELECT c.* FROM Categories c WHERE c.ParentID = 0 ORDER BY c.CategoryOrder, c.CategoryName;
END$$

DROP PROCEDURE IF EXISTS UpdateSectionImage$$
CREATE PROCEDURE UpdateSectionImage(Image VARCHAR(125), Width INT, Height INT, SectionID INT)
BEGIN
  UPDATE Categories c SET c.CategoryImage = Image, c.CategoryImageWidth = Width, c.CategoryImageHeight = Height
  WHERE c.CategoryID = SectionID;
END$$

-- ================================================================ destinations

DROP PROCEDURE IF EXISTS GetCountry$$
CREATE PROCEDURE GetCountry(CountryID INT)
BEGIN
  SELECT c.CountryID, c.CountryName FROM Countries c WHERE c.CountryID = CountryID;
END$$

DROP PROCEDURE IF EXISTS GetState$$
CREATE PROCEDURE GetState(StateID INT)
BEGIN
  SELECT s.StateID, s.StateName, s.CountryID, c.CountryName
  FROM States s JOIN Countries c ON c.CountryID = s.CountryID
  WHERE s.StateID = StateID;
END$$

DROP PROCEDURE IF EXISTS GetDestination$$
CREATE PROCEDURE GetDestination(DestionationID INT)
BEGIN
  SELECT d.DestinationID, d.DestionationName, d.DestionationZip, d.DestinationCities, d.DestinationAddress
  FROM Destinations d WHERE d.DestinationID = DestionationID;
END$$

-- CountriesIDs = <Countries><CountryID>3</CountryID>...</Countries>; replaces the set.
DROP PROCEDURE IF EXISTS UpdateDestinationCountries$$
CREATE PROCEDURE UpdateDestinationCountries(DestinationID INT, CountriesIDs TEXT)
BEGIN
  DELETE dc FROM DestinationsCountries dc WHERE dc.DestinationID = DestinationID;
  INSERT INTO DestinationsCountries (DestinationID, CountryID)
  SELECT DestinationID, c.CountryID FROM Countries c
  WHERE FIND_IN_SET(c.CountryID, REPLACE(ExtractValue(CountriesIDs, '/Countries/CountryID'), ' ', ','));
END$$

DROP PROCEDURE IF EXISTS UpdateDestinationStates$$
CREATE PROCEDURE UpdateDestinationStates(DestinationID INT, StatesIDs TEXT)
BEGIN
  DELETE ds FROM DestinationsStates ds WHERE ds.DestinationID = DestinationID;
  INSERT INTO DestinationsStates (DestinationID, StateID)
  SELECT DestinationID, s.StateID FROM States s
  WHERE FIND_IN_SET(s.StateID, REPLACE(ExtractValue(StatesIDs, '/States/StateID'), ' ', ','));
END$$

DROP PROCEDURE IF EXISTS UpdateDestinationCities$$
CREATE PROCEDURE UpdateDestinationCities(DestinationID INT, CitiesIDs TEXT)
BEGIN
  DELETE dc FROM DestinationsCities dc WHERE dc.DestinationID = DestinationID;
  INSERT INTO DestinationsCities (DestinationID, CityID)
  SELECT DestinationID, c.CityID FROM Cities c
  WHERE FIND_IN_SET(c.CityID, REPLACE(ExtractValue(CitiesIDs, '/Cities/CityID'), ' ', ','));
END$$

DROP PROCEDURE IF EXISTS UpdateDestinationRules$$
CREATE PROCEDURE UpdateDestinationRules(DestionationID INT, DestionationName VARCHAR(125), ZipRule TEXT, AddressRule TEXT, CitiesRule TEXT)
BEGIN
  UPDATE Destinations d
  SET d.DestionationName = DestionationName, d.DestionationZip = ZipRule, d.DestinationAddress = AddressRule,
      d.DestinationCities = CitiesRule
  WHERE d.DestinationID = DestionationID;
END$$

DROP PROCEDURE IF EXISTS AddNewDestination$$
CREATE PROCEDURE AddNewDestination(DestinationName VARCHAR(125))
BEGIN
  INSERT INTO Destinations (DestionationName) VALUES (DestinationName);
  SELECT LAST_INSERT_ID();
END$$

-- ================================================================ discounts

DROP PROCEDURE IF EXISTS AddNewDiscount$$
CREATE PROCEDURE AddNewDiscount(DiscountName VARCHAR(125), DiscountCode VARCHAR(50), DiscountTypeID SMALLINT, DiscountStartDate DATETIME, DiscountEndDate DATETIME, DiscountedValue DECIMAL(19,4), DiscountedTypeID TINYINT(1))
BEGIN
  INSERT INTO Discounts (DiscountName, DiscountCode, DiscountTypeID, DiscountStartDate, DiscountEndDate, DiscountedValue, DiscountedTypeID)
  VALUES (DiscountName, DiscountCode, DiscountTypeID, DiscountStartDate, DiscountEndDate, DiscountedValue, DiscountedTypeID);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS DiscountCodeExists$$
CREATE PROCEDURE DiscountCodeExists(DiscountCode VARCHAR(50))
BEGIN
  SELECT COUNT(*) FROM Discounts d WHERE d.DiscountCode = DiscountCode;
END$$

DROP PROCEDURE IF EXISTS GetDiscount$$
CREATE PROCEDURE GetDiscount(DiscountID INT)
BEGIN
  SELECT d.DiscountID, d.DiscountName, d.DiscountCode, d.DiscountDesc, d.DiscountActive, d.DiscountStartDate,
         d.DiscountEndDate, d.DiscountedValue, d.DiscountedTypeID, d.DiscountTypeID, t.DiscountType, d.MaxUsage
  FROM Discounts d LEFT JOIN DiscountTypes t ON t.DiscountTypeID = d.DiscountTypeID
  WHERE d.DiscountID = DiscountID;
END$$

DROP PROCEDURE IF EXISTS UpdateDiscount$$
CREATE PROCEDURE UpdateDiscount(DiscountID INT, DiscountName VARCHAR(125), DiscountDesc TEXT, DiscountCode VARCHAR(50), DiscountActive TINYINT(1), DiscountStartDate DATETIME, DiscountEndDate DATETIME, DiscountedValue DECIMAL(19,4), MaxUsage INT)
BEGIN
  UPDATE Discounts d
  SET d.DiscountName = DiscountName, d.DiscountDesc = DiscountDesc, d.DiscountCode = DiscountCode,
      d.DiscountActive = DiscountActive, d.DiscountStartDate = DiscountStartDate, d.DiscountEndDate = DiscountEndDate,
      d.DiscountedValue = DiscountedValue, d.MaxUsage = MaxUsage
  WHERE d.DiscountID = DiscountID;
END$$

-- CategoriesIDs = <Categories><CategoryID>3</CategoryID>...</Categories>; replaces the set.
DROP PROCEDURE IF EXISTS UpdateDiscountCategories$$
CREATE PROCEDURE UpdateDiscountCategories(DiscountID INT, CategoriesIDs TEXT)
BEGIN
  DELETE dc FROM DiscountsCategories dc WHERE dc.DiscountID = DiscountID;
  INSERT INTO DiscountsCategories (DiscountID, CategoryID)
  SELECT DiscountID, c.CategoryID FROM Categories c
  WHERE FIND_IN_SET(c.CategoryID, REPLACE(ExtractValue(CategoriesIDs, '/Categories/CategoryID'), ' ', ','));
END$$

DROP PROCEDURE IF EXISTS GetDiscountsCategories$$
CREATE PROCEDURE GetDiscountsCategories(DiscountID INT)
BEGIN
  SELECT dc.CategoryID FROM DiscountsCategories dc WHERE dc.DiscountID = DiscountID;
END$$

DROP PROCEDURE IF EXISTS AddDiscountProduct$$
CREATE PROCEDURE AddDiscountProduct(DiscountID INT, ProductID INT)
BEGIN
  INSERT IGNORE INTO DiscountsProducts (DiscountID, ProductID) VALUES (DiscountID, ProductID);
END$$

DROP PROCEDURE IF EXISTS DeleteDiscountProducts$$
CREATE PROCEDURE DeleteDiscountProducts(DiscountID INT, ProductID INT)
BEGIN
  DELETE dp FROM DiscountsProducts dp WHERE dp.DiscountID = DiscountID AND dp.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS GetDiscountProducts$$
CREATE PROCEDURE GetDiscountProducts(DiscountID INT)
BEGIN
  SELECT dp.ProductID, p.ProductName
  FROM DiscountsProducts dp JOIN Product p ON p.ProductID = dp.ProductID
  WHERE dp.DiscountID = DiscountID ORDER BY p.ProductName;
END$$

DROP PROCEDURE IF EXISTS AddDiscountUser$$
CREATE PROCEDURE AddDiscountUser(DiscountID INT, UserID INT)
BEGIN
  INSERT IGNORE INTO DiscountsUsers (DiscountID, UserID) VALUES (DiscountID, UserID);
END$$

DROP PROCEDURE IF EXISTS DeleteDiscountUser$$
CREATE PROCEDURE DeleteDiscountUser(DiscountID INT, UserID INT)
BEGIN
  DELETE du FROM DiscountsUsers du WHERE du.DiscountID = DiscountID AND du.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS GetDiscountUsers$$
CREATE PROCEDURE GetDiscountUsers(DiscountID INT)
BEGIN
  SELECT du.UserID, u.Email, u.FullName
  FROM DiscountsUsers du JOIN Users u ON u.UserID = du.UserID
  WHERE du.DiscountID = DiscountID ORDER BY u.FullName;
END$$

DROP PROCEDURE IF EXISTS GetDiscountsFromUser$$
CREATE PROCEDURE GetDiscountsFromUser(UserID INT)
BEGIN
  SELECT du.DiscountID, d.DiscountName, d.DiscountCode
  FROM DiscountsUsers du JOIN Discounts d ON d.DiscountID = du.DiscountID
  WHERE du.UserID = UserID;
END$$

-- A code is valid while active, inside its date window and under MaxUsage orders (0 = no limit).
DROP PROCEDURE IF EXISTS IsDiscountAvailableForUser$$
CREATE PROCEDURE IsDiscountAvailableForUser(DiscountCode VARCHAR(50), UserID INT)
BEGIN
  SELECT d.DiscountID FROM Discounts d
  WHERE d.DiscountCode = DiscountCode AND d.DiscountCode <> '' AND d.DiscountActive = 1
    AND (d.DiscountStartDate IS NULL OR d.DiscountStartDate <= NOW())
    AND (d.DiscountEndDate IS NULL OR d.DiscountEndDate >= NOW())
    AND (d.MaxUsage = 0 OR d.MaxUsage > (SELECT COUNT(*) FROM Orders o WHERE o.DiscountID = d.DiscountID))
  LIMIT 1;
END$$

DROP PROCEDURE IF EXISTS AddDiscountToUserID$$
CREATE PROCEDURE AddDiscountToUserID(DiscountID INT, UserID INT)
BEGIN
  INSERT IGNORE INTO DiscountsUsers (DiscountID, UserID) VALUES (DiscountID, UserID);
END$$

-- ================================================================ product fields

DROP PROCEDURE IF EXISTS AddNewField$$
CREATE PROCEDURE AddNewField(FieldName VARCHAR(30), FieldDescription VARCHAR(255), FieldType SMALLINT)
BEGIN
  INSERT INTO Fields (FieldName, FieldDescription, FieldType) VALUES (FieldName, FieldDescription, FieldType);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetField$$
CREATE PROCEDURE GetField(FieldID INT)
BEGIN
  SELECT f.FieldID, f.FieldName, f.FieldDescription, f.FieldType, t.FieldTypeName
  FROM Fields f LEFT JOIN FieldTypes t ON t.FieldTypeID = f.FieldType
  WHERE f.FieldID = FieldID;
END$$

DROP PROCEDURE IF EXISTS UpdateField$$
CREATE PROCEDURE UpdateField(FieldName VARCHAR(30), FieldDescription VARCHAR(255), FieldID INT)
BEGIN
  UPDATE Fields f SET f.FieldName = FieldName, f.FieldDescription = FieldDescription WHERE f.FieldID = FieldID;
END$$

DROP PROCEDURE IF EXISTS AddFieldValue$$
CREATE PROCEDURE AddFieldValue(FieldID INT, FieldValueName VARCHAR(255))
BEGIN
  INSERT INTO FieldsValues (FieldID, FieldValue) VALUES (FieldID, FieldValueName);
END$$

DROP PROCEDURE IF EXISTS GetProductCategoriesFields$$
CREATE PROCEDURE GetProductCategoriesFields(CategoryID INT)
BEGIN
  SELECT f.FieldID, f.FieldName, f.FieldDescription, f.FieldType
  FROM CategoriesFields cf JOIN Fields f ON f.FieldID = cf.FieldID
  WHERE cf.CategoryID = CategoryID AND cf.Required = 1 ORDER BY f.FieldName;
END$$

DROP PROCEDURE IF EXISTS GetProductIDCategoriesFields$$
CREATE PROCEDURE GetProductIDCategoriesFields(CategoryID INT, ProductID INT)
BEGIN
  SELECT f.FieldID, f.FieldName, f.FieldType, pf.FieldValue, pf.FieldValueID
  FROM CategoriesFields cf JOIN Fields f ON f.FieldID = cf.FieldID
  LEFT JOIN ProductsFields pf ON pf.FieldID = f.FieldID AND pf.ProductID = ProductID
  WHERE cf.CategoryID = CategoryID AND cf.Required = 1 ORDER BY f.FieldName;
END$$

-- Fields given to the product that none of its categories carries.
DROP PROCEDURE IF EXISTS GetProductOtherFields$$
CREATE PROCEDURE GetProductOtherFields(ProductID INT)
BEGIN
  SELECT f.FieldID, f.FieldName, f.FieldType, pf.FieldValue, pf.FieldValueID
  FROM ProductsFields pf JOIN Fields f ON f.FieldID = pf.FieldID
  WHERE pf.ProductID = ProductID
    AND f.FieldID NOT IN (SELECT cf.FieldID FROM CategoriesFields cf
                          JOIN ProductsCategories pc ON pc.CategoryID = cf.CategoryID
                          WHERE pc.ProductID = ProductID AND cf.Required = 1)
  ORDER BY f.FieldName;
END$$

DROP PROCEDURE IF EXISTS GetFieldValues$$
CREATE PROCEDURE GetFieldValues(FieldID INT)
BEGIN
  SELECT fv.FieldValueID, fv.FieldValue FROM FieldsValues fv WHERE fv.FieldID = FieldID ORDER BY fv.FieldValueID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductFieldValue$$
CREATE PROCEDURE UpdateProductFieldValue(FieldValue TEXT, ProductID INT, FieldID INT)
BEGIN
  INSERT INTO ProductsFields (ProductID, FieldID, FieldValue) VALUES (ProductID, FieldID, FieldValue)
  ON DUPLICATE KEY UPDATE FieldValue = VALUES(FieldValue);
END$$

DROP PROCEDURE IF EXISTS UpdateProductFieldValueID$$
CREATE PROCEDURE UpdateProductFieldValueID(FieldValueID INT, ProductID INT, FieldID INT)
BEGIN
  INSERT INTO ProductsFields (ProductID, FieldID, FieldValueID) VALUES (ProductID, FieldID, FieldValueID)
  ON DUPLICATE KEY UPDATE FieldValueID = VALUES(FieldValueID);
END$$

-- A multiselect value; the field itself is recorded on the product too.
DROP PROCEDURE IF EXISTS AddProductsField$$
CREATE PROCEDURE AddProductsField(FieldValueID INT, ProductID INT)
BEGIN
  INSERT IGNORE INTO ProductsFieldsValues (ProductID, FieldValueID) VALUES (ProductID, FieldValueID);
  INSERT IGNORE INTO ProductsFields (ProductID, FieldID)
  SELECT ProductID, fv.FieldID FROM FieldsValues fv WHERE fv.FieldValueID = FieldValueID;
END$$

DROP PROCEDURE IF EXISTS DeleteProductsFields$$
CREATE PROCEDURE DeleteProductsFields(ProductID INT)
BEGIN
  DELETE pfv FROM ProductsFieldsValues pfv WHERE pfv.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS GetProductSelectedFieldsIDs$$
CREATE PROCEDURE GetProductSelectedFieldsIDs(ProductID INT)
BEGIN
  SELECT pfv.FieldValueID FROM ProductsFieldsValues pfv WHERE pfv.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS DeleteProductField$$
CREATE PROCEDURE DeleteProductField(ProductID INT, FieldID INT)
BEGIN
  DELETE pf FROM ProductsFields pf WHERE pf.ProductID = ProductID AND pf.FieldID = FieldID;
  DELETE pfv FROM ProductsFieldsValues pfv JOIN FieldsValues fv ON fv.FieldValueID = pfv.FieldValueID
  WHERE pfv.ProductID = ProductID AND fv.FieldID = FieldID;
END$$

-- ================================================================ manufacturers and suppliers

DROP PROCEDURE IF EXISTS AddNewManufacturer$$
CREATE PROCEDURE AddNewManufacturer(ManufacturerName VARCHAR(125), ManufacturerURL VARCHAR(125))
BEGIN
  INSERT INTO Manufacturers (ManufacturerName, ManufacturerURL) VALUES (ManufacturerName, ManufacturerURL);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS UpdateManufacturer$$
CREATE PROCEDURE UpdateManufacturer(ManufacturerName VARCHAR(125), ManufacturerURL VARCHAR(125), ManufacturerWebsite VARCHAR(255), ManufacturerDetails TEXT, ManufacturerAvailable TINYINT(1), ManufacturerID INT)
BEGIN
  UPDATE Manufacturers m
  SET m.ManufacturerName = ManufacturerName, m.ManufacturerURL = ManufacturerURL, m.ManufacturerWebsite = ManufacturerWebsite,
      m.ManufacturerDetails = ManufacturerDetails, m.ManufacturerAvailable = ManufacturerAvailable
  WHERE m.ManufacturerID = ManufacturerID;
END$$

DROP PROCEDURE IF EXISTS UpdateManufacturerImage$$
CREATE PROCEDURE UpdateManufacturerImage(Image VARCHAR(125), Width INT, Height INT, ManufacturerID INT)
BEGIN
  UPDATE Manufacturers m SET m.ManufacturerImage = Image, m.ManufacturerImageWidth = Width, m.ManufacturerImageHeight = Height
  WHERE m.ManufacturerID = ManufacturerID;
END$$

DROP PROCEDURE IF EXISTS GetSuplier$$
CREATE PROCEDURE GetSuplier(SuplierID INT)
BEGIN
  SELECT s.* FROM Supliers s WHERE s.SuplierID = SuplierID;
END$$

DROP PROCEDURE IF EXISTS UpdateSuplier$$
CREATE PROCEDURE UpdateSuplier(SuplierID INT, SuplierName VARCHAR(125), SuplierCompany VARCHAR(255), SuplierAddress VARCHAR(255), SuplierEmail VARCHAR(125), SuplierDetails TEXT)
BEGIN
  UPDATE Supliers s
  SET s.SuplierName = SuplierName, s.SuplierCompany = SuplierCompany, s.SuplierAddress = SuplierAddress,
      s.SuplierEmail = SuplierEmail, s.SuplierDetails = SuplierDetails
  WHERE s.SuplierID = SuplierID;
END$$

DROP PROCEDURE IF EXISTS AddNewSuplier$$
CREATE PROCEDURE AddNewSuplier(SuplierName VARCHAR(125))
BEGIN
  INSERT INTO Supliers (SuplierName) VALUES (SuplierName);
  SELECT LAST_INSERT_ID();
END$$

-- ================================================================ options and variants

DROP PROCEDURE IF EXISTS AddNewOption$$
CREATE PROCEDURE AddNewOption(OptionName VARCHAR(30), OptionDescription VARCHAR(255), OptionType SMALLINT)
BEGIN
  INSERT INTO Options (OptionName, OptionDescription, OptionType) VALUES (OptionName, OptionDescription, OptionType);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetOption$$
CREATE PROCEDURE GetOption(OptionID INT)
BEGIN
  SELECT o.OptionID, o.OptionName, o.OptionDescription, o.OptionType, t.FieldTypeName AS OptionTypeName
  FROM Options o LEFT JOIN FieldTypes t ON t.FieldTypeID = o.OptionType
  WHERE o.OptionID = OptionID;
END$$

DROP PROCEDURE IF EXISTS UpdateOption$$
CREATE PROCEDURE UpdateOption(OptionName VARCHAR(30), OptionDescription VARCHAR(255), OptionID INT)
BEGIN
  UPDATE Options o SET o.OptionName = OptionName, o.OptionDescription = OptionDescription WHERE o.OptionID = OptionID;
END$$

DROP PROCEDURE IF EXISTS AddOptionValue$$
CREATE PROCEDURE AddOptionValue(OptionID INT, OptionValueName VARCHAR(255))
BEGIN
  INSERT INTO OptionsValues (OptionID, OptionValue) VALUES (OptionID, OptionValueName);
END$$

DROP PROCEDURE IF EXISTS AddNewVariant$$
CREATE PROCEDURE AddNewVariant(VariantName VARCHAR(30), VariantDescription VARCHAR(255), VariantType SMALLINT)
BEGIN
  INSERT INTO Variants (VariantName, VariantDescription, VariantType) VALUES (VariantName, VariantDescription, VariantType);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetVariant$$
CREATE PROCEDURE GetVariant(VariantID INT)
BEGIN
  SELECT v.VariantID, v.VariantName, v.VariantDescription, v.VariantType, t.FieldTypeName AS VariantTypeName
  FROM Variants v LEFT JOIN FieldTypes t ON t.FieldTypeID = v.VariantType
  WHERE v.VariantID = VariantID;
END$$

DROP PROCEDURE IF EXISTS UpdateVariant$$
CREATE PROCEDURE UpdateVariant(VariantName VARCHAR(30), VariantDescription VARCHAR(255), VariantID INT)
BEGIN
  UPDATE Variants v SET v.VariantName = VariantName, v.VariantDescription = VariantDescription WHERE v.VariantID = VariantID;
END$$

DROP PROCEDURE IF EXISTS AddVariantValue$$
CREATE PROCEDURE AddVariantValue(VariantID INT, VariantValueName VARCHAR(255))
BEGIN
  INSERT INTO VariantsValues (VariantID, VariantValue) VALUES (VariantID, VariantValueName);
END$$

-- ================================================================ products

DROP PROCEDURE IF EXISTS AddNewProduct$$
CREATE PROCEDURE AddNewProduct(ProductName VARCHAR(125), ProductURL VARCHAR(125), ProductCode VARCHAR(50), ProductManufacturer VARCHAR(50),
  ProductPrice DECIMAL(19,4), ProductMinOrder SMALLINT, ProductComision DECIMAL(19,4), ProductListPrice DECIMAL(19,4),
  ProductDescription MEDIUMTEXT, ProductSmallDescription TEXT, HideNotInStock TINYINT(1), TrackInventory TINYINT(1),
  StockStatusAction SMALLINT, ProductIsSpecial TINYINT(1), ProductIsSpecialUntil DATETIME, ProductIsAvailable TINYINT(1),
  ProductIsHidden TINYINT(1), ProductIsReturnable TINYINT(1), ReturnableIn SMALLINT, Modified DATETIME, Created DATETIME)
BEGIN
  DECLARE manufacturerID INT DEFAULT 0;
  DECLARE newID INT;
  IF ProductManufacturer REGEXP '^[0-9]+$' THEN SET manufacturerID = ProductManufacturer; END IF;
  INSERT INTO Product (ProductName, ProductURL, ProductCode, ProductManufacturer, ProductPrice, ProductMinOrder, ProductComision,
    ProductListPrice, ProductDescription, ProductSmallDescription, HideNotInStock, TrackInventory, StockStatusAction,
    ProductIsSpecial, ProductIsSpecialUntil, ProductIsAvailable, ProductIsHidden, ProductIsReturnable, ReturnableIn, Modified, Created)
  VALUES (ProductName, ProductURL, ProductCode, manufacturerID, ProductPrice, ProductMinOrder, ProductComision,
    ProductListPrice, ProductDescription, ProductSmallDescription, HideNotInStock, TrackInventory, StockStatusAction,
    ProductIsSpecial, ProductIsSpecialUntil, ProductIsAvailable, ProductIsHidden, ProductIsReturnable, ReturnableIn, Modified, Created);
  SET newID = LAST_INSERT_ID();
  -- Stack 1 at the product's price, as the stock page makes it for a product without variants.
  INSERT INTO ProductStacks (ProductID, StackID, Price, Code) VALUES (newID, 1, ProductPrice, '1');
  SELECT newID;
END$$

DROP PROCEDURE IF EXISTS UpdateProduct$$
CREATE PROCEDURE UpdateProduct(ProductID INT, ProductName VARCHAR(125), ProductURL VARCHAR(125), ProductCode VARCHAR(50), ProductManufacturer VARCHAR(50),
  ProductPrice DECIMAL(19,4), ProductMinOrder SMALLINT, ProductComision DECIMAL(19,4), ProductListPrice DECIMAL(19,4),
  ProductDescription MEDIUMTEXT, ProductSmallDescription TEXT, HideNotInStock TINYINT(1), TrackInventory TINYINT(1),
  StockStatusAction SMALLINT, ProductIsSpecial TINYINT(1), ProductIsSpecialUntil DATETIME, ProductIsAvailable TINYINT(1),
  ProductIsHidden TINYINT(1), ProductIsReturnable TINYINT(1), ReturnableIn SMALLINT, Modified DATETIME, Created DATETIME)
BEGIN
  DECLARE manufacturerID INT DEFAULT 0;
  IF ProductManufacturer REGEXP '^[0-9]+$' THEN SET manufacturerID = ProductManufacturer; END IF;
  UPDATE Product p
  SET p.ProductName = ProductName, p.ProductURL = ProductURL, p.ProductCode = ProductCode, p.ProductManufacturer = manufacturerID,
      p.ProductPrice = ProductPrice, p.ProductMinOrder = ProductMinOrder, p.ProductComision = ProductComision,
      p.ProductListPrice = ProductListPrice, p.ProductDescription = ProductDescription,
      p.ProductSmallDescription = ProductSmallDescription, p.HideNotInStock = HideNotInStock, p.TrackInventory = TrackInventory,
      p.StockStatusAction = StockStatusAction, p.ProductIsSpecial = ProductIsSpecial, p.ProductIsSpecialUntil = ProductIsSpecialUntil,
      p.ProductIsAvailable = ProductIsAvailable, p.ProductIsHidden = ProductIsHidden, p.ProductIsReturnable = ProductIsReturnable,
      p.ReturnableIn = ReturnableIn, p.Modified = Modified, p.Created = Created
  WHERE p.ProductID = ProductID;
  SELECT ProductID;
END$$

DROP PROCEDURE IF EXISTS AddProductToCategory$$
CREATE PROCEDURE AddProductToCategory(ProductID INT, CategoryID INT)
BEGIN
  INSERT IGNORE INTO ProductsCategories (ProductID, CategoryID) VALUES (ProductID, CategoryID);
END$$

DROP PROCEDURE IF EXISTS ProductRemoveCat$$
CREATE PROCEDURE ProductRemoveCat(ProductID INT, CategoryID INT)
BEGIN
  DELETE pc FROM ProductsCategories pc WHERE pc.ProductID = ProductID AND pc.CategoryID = CategoryID;
END$$

DROP PROCEDURE IF EXISTS DeleteProductsCategories$$
CREATE PROCEDURE DeleteProductsCategories(ProductID INT)
BEGIN
  DELETE pc FROM ProductsCategories pc WHERE pc.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS GetProductDetails$$
CREATE PROCEDURE GetProductDetails(ProductID INT)
BEGIN
  SELECT p.* FROM Product p WHERE p.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS GetProductCategories$$
CREATE PROCEDURE GetProductCategories(ProductID INT)
BEGIN
  SELECT c.CategoryID, c.CategoryName
  FROM ProductsCategories pc JOIN Categories c ON c.CategoryID = pc.CategoryID
  WHERE pc.ProductID = ProductID ORDER BY c.CategoryName;
END$$

DROP PROCEDURE IF EXISTS GetProductImages$$
CREATE PROCEDURE GetProductImages(ProductID INT)
BEGIN
  SELECT i.ProductImageID, i.ProductImage, i.ProductImageWidth, i.ProductImageHeight
  FROM ProductImages i WHERE i.ProductID = ProductID ORDER BY i.ProductImageID;
END$$

-- Highest slot in use, at least 1, so a secondary image never takes slot 1.
DROP PROCEDURE IF EXISTS GetProductImageNextID$$
CREATE PROCEDURE GetProductImageNextID(ProductID INT)
BEGIN
  SELECT GREATEST(COALESCE(MAX(i.ProductImageID), 0), 1) FROM ProductImages i WHERE i.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS DeleteProductImageID$$
CREATE PROCEDURE DeleteProductImageID(ProductID INT, ProductImageID INT)
BEGIN
  DELETE i FROM ProductImages i WHERE i.ProductID = ProductID AND i.ProductImageID = ProductImageID;
END$$

DROP PROCEDURE IF EXISTS UpdateImageID$$
CREATE PROCEDURE UpdateImageID(ProductID INT, ProductImageID INT, ProductImage VARCHAR(255), ProductImageWidth SMALLINT, ProductImageHeight SMALLINT)
BEGIN
  INSERT INTO ProductImages (ProductID, ProductImageID, ProductImage, ProductImageWidth, ProductImageHeight)
  VALUES (ProductID, ProductImageID, ProductImage, ProductImageWidth, ProductImageHeight)
  ON DUPLICATE KEY UPDATE ProductImage = VALUES(ProductImage), ProductImageWidth = VALUES(ProductImageWidth),
    ProductImageHeight = VALUES(ProductImageHeight);
END$$

-- Checked is a number (1 = linked), not a flag.
DROP PROCEDURE IF EXISTS GetProductShipping$$
CREATE PROCEDURE GetProductShipping(ProductID INT)
BEGIN
  SELECT s.ShippingID, s.ShippingName, COUNT(ps.ProductID) AS Checked
  FROM Shipping s LEFT JOIN ProductsShipping ps ON ps.ShippingID = s.ShippingID AND ps.ProductID = ProductID
  GROUP BY s.ShippingID, s.ShippingName ORDER BY s.ShippingName;
END$$

DROP PROCEDURE IF EXISTS GetProductTaxes$$
CREATE PROCEDURE GetProductTaxes(ProductID INT)
BEGIN
  SELECT t.TaxID, t.TaxName, COUNT(pt.ProductID) AS Checked
  FROM Taxes t LEFT JOIN ProductsTaxes pt ON pt.TaxID = t.TaxID AND pt.ProductID = ProductID
  GROUP BY t.TaxID, t.TaxName ORDER BY t.TaxName;
END$$

DROP PROCEDURE IF EXISTS GetProductSelectedTaxes$$
CREATE PROCEDURE GetProductSelectedTaxes(ProductID INT)
BEGIN
  SELECT t.TaxID, t.TaxName, t.TaxCode, t.TaxDetails
  FROM ProductsTaxes pt JOIN Taxes t ON t.TaxID = pt.TaxID
  WHERE pt.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductSHOptions$$
CREATE PROCEDURE UpdateProductSHOptions(ProductID INT, ProductBaseWeight DECIMAL(19,4), ProductFreeShipping TINYINT(1), ProductSHCharges DECIMAL(19,4))
BEGIN
  UPDATE Product p SET p.ProductBaseWeight = ProductBaseWeight, p.ProductFreeShipping = ProductFreeShipping,
    p.ProductSHCharges = ProductSHCharges
  WHERE p.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductDiscount$$
CREATE PROCEDURE UpdateProductDiscount(ProductID INT, DisableDiscounts TINYINT(1), OverideDiscounts TINYINT(1), DiscounteValue DOUBLE, DiscounteType TINYINT(1))
BEGIN
  UPDATE Product p SET p.DisableDiscounts = DisableDiscounts, p.OverideDiscounts = OverideDiscounts,
    p.DiscounteValue = DiscounteValue, p.DiscounteType = DiscounteType
  WHERE p.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS DeleteProductsTaxes$$
CREATE PROCEDURE DeleteProductsTaxes(ProductID INT)
BEGIN
  DELETE pt FROM ProductsTaxes pt WHERE pt.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS AddProductsTax$$
CREATE PROCEDURE AddProductsTax(ProductID INT, TaxID INT)
BEGIN
  INSERT IGNORE INTO ProductsTaxes (ProductID, TaxID) VALUES (ProductID, TaxID);
END$$

DROP PROCEDURE IF EXISTS DeleteProductsShipping$$
CREATE PROCEDURE DeleteProductsShipping(ProductID INT)
BEGIN
  DELETE ps FROM ProductsShipping ps WHERE ps.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS AddProductsShipping$$
CREATE PROCEDURE AddProductsShipping(ProductID INT, ShippingID INT)
BEGIN
  INSERT IGNORE INTO ProductsShipping (ProductID, ShippingID) VALUES (ProductID, ShippingID);
END$$

DROP PROCEDURE IF EXISTS AddProductVariant$$
CREATE PROCEDURE AddProductVariant(ProductID INT, VariantID INT)
BEGIN
  INSERT IGNORE INTO ProductsVariants (ProductID, VariantID) VALUES (ProductID, VariantID);
END$$

DROP PROCEDURE IF EXISTS DeleteProductVariant$$
CREATE PROCEDURE DeleteProductVariant(ProductID INT, VariantID INT)
BEGIN
  DELETE pv FROM ProductsVariants pv WHERE pv.ProductID = ProductID AND pv.VariantID = VariantID;
  DELETE pvv FROM ProductsVariantsValues pvv WHERE pvv.ProductID = ProductID AND pvv.VariantID = VariantID;
  DELETE pvs FROM ProductsVariantsSourceValues pvs WHERE pvs.ProductID = ProductID AND pvs.VariantID = VariantID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductVariantPrice$$
CREATE PROCEDURE UpdateProductVariantPrice(ProductID INT, VariantID INT, VariantPrice DECIMAL(19,4))
BEGIN
  UPDATE ProductsVariants pv SET pv.VariantPrice = VariantPrice WHERE pv.ProductID = ProductID AND pv.VariantID = VariantID;
END$$

DROP PROCEDURE IF EXISTS AddProductVariantValue$$
CREATE PROCEDURE AddProductVariantValue(ProductID INT, VariantID INT, VariantValue VARCHAR(255))
BEGIN
  INSERT INTO ProductsVariantsSourceValues (ProductID, VariantID, VariantValue) VALUES (ProductID, VariantID, VariantValue);
END$$

DROP PROCEDURE IF EXISTS UpdateProductVariantDefaultValue$$
CREATE PROCEDURE UpdateProductVariantDefaultValue(ProductID INT, VariantID INT, VariantValue VARCHAR(125))
BEGIN
  UPDATE ProductsVariants pv SET pv.VariantValue = VariantValue WHERE pv.ProductID = ProductID AND pv.VariantID = VariantID;
END$$

DROP PROCEDURE IF EXISTS AddProductVariantValueID$$
CREATE PROCEDURE AddProductVariantValueID(ProductID INT, VariantID INT, VariantValueID INT)
BEGIN
  INSERT IGNORE INTO ProductsVariantsValues (ProductID, VariantID, VariantValueID) VALUES (ProductID, VariantID, VariantValueID);
END$$

DROP PROCEDURE IF EXISTS DeleteProductVariantValueID$$
CREATE PROCEDURE DeleteProductVariantValueID(ProductID INT, VariantID INT, VariantValueID INT)
BEGIN
  DELETE pvv FROM ProductsVariantsValues pvv
  WHERE pvv.ProductID = ProductID AND pvv.VariantID = VariantID AND pvv.VariantValueID = VariantValueID;
END$$

DROP PROCEDURE IF EXISTS AddProductOption$$
CREATE PROCEDURE AddProductOption(ProductID INT, OptionID INT)
BEGIN
  INSERT IGNORE INTO ProductsOptions (ProductID, OptionID) VALUES (ProductID, OptionID);
END$$

DROP PROCEDURE IF EXISTS DeleteProductOption$$
CREATE PROCEDURE DeleteProductOption(ProductID INT, OptionID INT)
BEGIN
  DELETE po FROM ProductsOptions po WHERE po.ProductID = ProductID AND po.OptionID = OptionID;
  DELETE pov FROM ProductsOptionsValues pov WHERE pov.ProductID = ProductID AND pov.OptionID = OptionID;
  DELETE pos FROM ProductsOptionsSourceValues pos WHERE pos.ProductID = ProductID AND pos.OptionID = OptionID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductOptionPrice$$
CREATE PROCEDURE UpdateProductOptionPrice(ProductID INT, OptionID INT, OptionPrice DECIMAL(19,4))
BEGIN
  UPDATE ProductsOptions po SET po.OptionPrice = OptionPrice WHERE po.ProductID = ProductID AND po.OptionID = OptionID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductOptionDefaultValue$$
CREATE PROCEDURE UpdateProductOptionDefaultValue(ProductID INT, OptionID INT, OptionValue VARCHAR(125))
BEGIN
  UPDATE ProductsOptions po SET po.OptionValue = OptionValue WHERE po.ProductID = ProductID AND po.OptionID = OptionID;
END$$

DROP PROCEDURE IF EXISTS AddProductOptionValue$$
CREATE PROCEDURE AddProductOptionValue(ProductID INT, OptionID INT, OptionValue VARCHAR(255))
BEGIN
  INSERT INTO ProductsOptionsSourceValues (ProductID, OptionID, OptionValue) VALUES (ProductID, OptionID, OptionValue);
END$$

DROP PROCEDURE IF EXISTS AddProductOptionValueID$$
CREATE PROCEDURE AddProductOptionValueID(ProductID INT, OptionID INT, OptionValueID INT)
BEGIN
  INSERT IGNORE INTO ProductsOptionsValues (ProductID, OptionID, OptionValueID) VALUES (ProductID, OptionID, OptionValueID);
END$$

DROP PROCEDURE IF EXISTS DeleteProductOptionValueID$$
CREATE PROCEDURE DeleteProductOptionValueID(ProductID INT, OptionID INT, OptionValueID INT)
BEGIN
  DELETE pov FROM ProductsOptionsValues pov
  WHERE pov.ProductID = ProductID AND pov.OptionID = OptionID AND pov.OptionValueID = OptionValueID;
END$$

DROP PROCEDURE IF EXISTS AddFreeProduct$$
CREATE PROCEDURE AddFreeProduct(ProductID INT, FreeProductID INT)
BEGIN
  INSERT IGNORE INTO ProductsFree (ProductID, FreeProductID) VALUES (ProductID, FreeProductID);
END$$

DROP PROCEDURE IF EXISTS DeleteFreeProduct$$
CREATE PROCEDURE DeleteFreeProduct(ProductID INT, FreeProductID INT)
BEGIN
  DELETE pf FROM ProductsFree pf WHERE pf.ProductID = ProductID AND pf.FreeProductID = FreeProductID;
END$$

DROP PROCEDURE IF EXISTS GetFreeProducts$$
CREATE PROCEDURE GetFreeProducts(ProductID INT)
BEGIN
  SELECT pf.FreeProductID, p.ProductName, pf.Quantity
  FROM ProductsFree pf JOIN Product p ON p.ProductID = pf.FreeProductID
  WHERE pf.ProductID = ProductID ORDER BY p.ProductName;
END$$

DROP PROCEDURE IF EXISTS AddRelatedProduct$$
CREATE PROCEDURE AddRelatedProduct(ProductID INT, RelatedProductID INT)
BEGIN
  INSERT IGNORE INTO ProductsRelated (ProductID, RelatedProductID) VALUES (ProductID, RelatedProductID);
END$$

DROP PROCEDURE IF EXISTS DeleteRelatedProduct$$
CREATE PROCEDURE DeleteRelatedProduct(ProductID INT, RelatedProductID INT)
BEGIN
  DELETE pr FROM ProductsRelated pr WHERE pr.ProductID = ProductID AND pr.RelatedProductID = RelatedProductID;
END$$

DROP PROCEDURE IF EXISTS GetRelatedProducts$$
CREATE PROCEDURE GetRelatedProducts(ProductID INT)
BEGIN
  SELECT pr.RelatedProductID, p.ProductName
  FROM ProductsRelated pr JOIN Product p ON p.ProductID = pr.RelatedProductID
  WHERE pr.ProductID = ProductID ORDER BY p.ProductName;
END$$

DROP PROCEDURE IF EXISTS UpdateProductFile$$
CREATE PROCEDURE UpdateProductFile(ProductID INT, ProductFile VARCHAR(255))
BEGIN
  UPDATE Product p SET p.ProductFile = ProductFile WHERE p.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductOtherInfo$$
CREATE PROCEDURE UpdateProductOtherInfo(ProductID INT, EnableComments TINYINT(1), ProductWebpage VARCHAR(255), ProductAditionalWebpage VARCHAR(255), ProductPrivateInfo TEXT)
BEGIN
  UPDATE Product p SET p.EnableComments = EnableComments, p.ProductWebpage = ProductWebpage,
    p.ProductAditionalWebpage = ProductAditionalWebpage, p.ProductPrivateInfo = ProductPrivateInfo
  WHERE p.ProductID = ProductID;
END$$

-- ReductionType comes in as "is a percentage" and is stored as ShowReductionType reads it (0 = percentage).
DROP PROCEDURE IF EXISTS AddStockWholeSale$$
CREATE PROCEDURE AddStockWholeSale(ProductID INT, Quantity INT, Reduction DECIMAL(19,4), ReductionType TINYINT(1))
BEGIN
  INSERT INTO ProductsWholesale (ProductID, Quantity, Reduction, ReductionType) VALUES (ProductID, Quantity, Reduction, NOT ReductionType);
END$$

DROP PROCEDURE IF EXISTS AddProductInTop$$
CREATE PROCEDURE AddProductInTop(ProductID INT, CategoryID INT)
BEGIN
  INSERT IGNORE INTO ProductsTop (ProductID, CategoryID) VALUES (ProductID, CategoryID);
END$$

DROP PROCEDURE IF EXISTS DeleteProductTop$$
CREATE PROCEDURE DeleteProductTop(ProductID INT, CategoryID INT)
BEGIN
  DELETE pt FROM ProductsTop pt WHERE pt.ProductID = ProductID AND pt.CategoryID = CategoryID;
END$$

-- ================================================================ stock

-- The values a stack can take, grouped by variant: defined values enabled for the product and
-- values typed for the product.
DROP PROCEDURE IF EXISTS GetStockAvailableVariants$$
CREATE PROCEDURE GetStockAvailableVariants(ProductID INT)
BEGIN
  SELECT pvv.VariantID, pvv.VariantValueID FROM ProductsVariantsValues pvv WHERE pvv.ProductID = ProductID
  UNION
  SELECT pvs.VariantID, pvs.VariantValueID FROM ProductsVariantsSourceValues pvs WHERE pvs.ProductID = ProductID
  ORDER BY VariantID, VariantValueID;
END$$

DROP PROCEDURE IF EXISTS GetProductCombinations$$
CREATE PROCEDURE GetProductCombinations(ProductID INT)
BEGIN
  SELECT sc.StackID, sc.VariantID, v.VariantName, sc.VariantValueID,
         COALESCE(vv.VariantValue, pvs.VariantValue, '') AS VariantValue
  FROM StacksCombinations sc
  JOIN Variants v ON v.VariantID = sc.VariantID
  LEFT JOIN VariantsValues vv ON vv.VariantValueID = sc.VariantValueID AND v.VariantType <> 5 AND v.VariantType <> 6
  LEFT JOIN ProductsVariantsSourceValues pvs ON pvs.VariantValueID = sc.VariantValueID AND (v.VariantType = 5 OR v.VariantType = 6)
  WHERE sc.ProductID = ProductID
  ORDER BY sc.StackID, sc.VariantID;
END$$

DROP PROCEDURE IF EXISTS DeleteProductStock$$
CREATE PROCEDURE DeleteProductStock(ProductID INT)
BEGIN
  DELETE sc FROM StacksCombinations sc WHERE sc.ProductID = ProductID;
  DELETE ps FROM ProductStacks ps WHERE ps.ProductID = ProductID;
END$$

DROP PROCEDURE IF EXISTS AddStackID$$
CREATE PROCEDURE AddStackID(ProductID INT, StackID INT, Price DECIMAL(19,4), Code VARCHAR(50))
BEGIN
  INSERT INTO ProductStacks (ProductID, StackID, Price, Code) VALUES (ProductID, StackID, Price, Code)
  ON DUPLICATE KEY UPDATE Price = VALUES(Price), Code = VALUES(Code);
END$$

DROP PROCEDURE IF EXISTS UpdateStack$$
CREATE PROCEDURE UpdateStack(ProductID INT, StackID INT, Price DECIMAL(19,4), Code VARCHAR(50), Stock INT, Hold INT)
BEGIN
  UPDATE ProductStacks ps SET ps.Price = Price, ps.Code = Code, ps.Stock = Stock, ps.Hold = Hold
  WHERE ps.ProductID = ProductID AND ps.StackID = StackID;
END$$

-- One variant value of a stack; called as CALL AddStockStack(ProductID, StackID, VariantID, VariantValueID).
DROP PROCEDURE IF EXISTS AddStockStack$$
CREATE PROCEDURE AddStockStack(ProductID INT, StackID INT, VariantID INT, VariantValueID INT)
BEGIN
  REPLACE INTO StacksCombinations (ProductID, StackID, VariantID, VariantValueID) VALUES (ProductID, StackID, VariantID, VariantValueID);
END$$

-- ================================================================ taxes

DROP PROCEDURE IF EXISTS GetTaxDestinations$$
CREATE PROCEDURE GetTaxDestinations(TaxID INT)
BEGIN
  SELECT td.DestinationID, td.DestinationFormula, d.DestionationName
  FROM TaxesDestinations td JOIN Destinations d ON d.DestinationID = td.DestinationID
  WHERE td.TaxID = TaxID ORDER BY d.DestionationName;
END$$

DROP PROCEDURE IF EXISTS GetTax$$
CREATE PROCEDURE GetTax(TaxID INT)
BEGIN
  SELECT t.* FROM Taxes t WHERE t.TaxID = TaxID;
END$$

DROP PROCEDURE IF EXISTS AddTaxDestination$$
CREATE PROCEDURE AddTaxDestination(TaxID INT, DestionationID INT)
BEGIN
  INSERT IGNORE INTO TaxesDestinations (TaxID, DestinationID, DestinationFormula) VALUES (TaxID, DestionationID, '0');
END$$

DROP PROCEDURE IF EXISTS UpdateTaxFormula$$
CREATE PROCEDURE UpdateTaxFormula(TaxID INT, DestinationID INT, DestinationFormula TEXT)
BEGIN
  UPDATE TaxesDestinations td SET td.DestinationFormula = DestinationFormula
  WHERE td.TaxID = TaxID AND td.DestinationID = DestinationID;
END$$

DROP PROCEDURE IF EXISTS AddNewTax$$
CREATE PROCEDURE AddNewTax(TaxName VARCHAR(125))
BEGIN
  INSERT INTO Taxes (TaxName) VALUES (TaxName);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS UpdateTaxDetails$$
CREATE PROCEDURE UpdateTaxDetails(TaxID INT, TaxName VARCHAR(125), TaxDetails TEXT, TaxCode VARCHAR(50), TaxReg VARCHAR(125), DependsOn TINYINT(1), Taxavailable TINYINT(1))
BEGIN
  UPDATE Taxes t SET t.TaxName = TaxName, t.TaxDetails = TaxDetails, t.TaxCode = TaxCode, t.TaxReg = TaxReg,
    t.DependsOn = DependsOn, t.Taxavailable = Taxavailable
  WHERE t.TaxID = TaxID;
END$$

DROP PROCEDURE IF EXISTS DeleteDestionationTax$$
CREATE PROCEDURE DeleteDestionationTax(TaxID INT, DestinationID INT)
BEGIN
  DELETE td FROM TaxesDestinations td WHERE td.TaxID = TaxID AND td.DestinationID = DestinationID;
END$$

-- ================================================================ shipping methods

DROP PROCEDURE IF EXISTS AddNewShipping$$
CREATE PROCEDURE AddNewShipping(ShippingName VARCHAR(125))
BEGIN
  INSERT INTO Shipping (ShippingName) VALUES (ShippingName);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetShipping$$
CREATE PROCEDURE GetShipping(ShippingID INT)
BEGIN
  SELECT s.* FROM Shipping s WHERE s.ShippingID = ShippingID;
END$$

DROP PROCEDURE IF EXISTS UpdateShippingDetails$$
CREATE PROCEDURE UpdateShippingDetails(ShippingID INT, ShippingName VARCHAR(125), ShippingDesc TEXT, DeliveryTime VARCHAR(125),
  WeightLimitUp DECIMAL(19,4), WeightLimitDown DECIMAL(19,4), ShippingServiceID INT, DestinationID INT, ShippingAvailable TINYINT(1))
BEGIN
  UPDATE Shipping s
  SET s.ShippingName = ShippingName, s.ShippingDesc = ShippingDesc, s.DeliveryTime = DeliveryTime,
      s.WeightLimitUp = WeightLimitUp, s.WeightLimitDown = WeightLimitDown, s.ShippingServiceID = ShippingServiceID,
      s.DestinationID = DestinationID, s.ShippingAvailable = ShippingAvailable
  WHERE s.ShippingID = ShippingID;
END$$

DROP PROCEDURE IF EXISTS GetShippingTaxes$$
CREATE PROCEDURE GetShippingTaxes(ShippingID INT)
BEGIN
  SELECT st.TaxID, t.TaxName FROM ShippingTaxes st JOIN Taxes t ON t.TaxID = st.TaxID WHERE st.ShippingID = ShippingID;
END$$

DROP PROCEDURE IF EXISTS DeleteShippingTaxes$$
CREATE PROCEDURE DeleteShippingTaxes(ShippingID INT)
BEGIN
  DELETE st FROM ShippingTaxes st WHERE st.ShippingID = ShippingID;
END$$

DROP PROCEDURE IF EXISTS AddShippingTax$$
CREATE PROCEDURE AddShippingTax(ShippingID INT, TaxID INT)
BEGIN
  INSERT IGNORE INTO ShippingTaxes (ShippingID, TaxID) VALUES (ShippingID, TaxID);
END$$

-- The price of the highest weight band the weight reaches, 0 without one.
DROP PROCEDURE IF EXISTS GetShippingPrice$$
CREATE PROCEDURE GetShippingPrice(ShippingID INT, Weight DECIMAL(19,4))
BEGIN
  SELECT COALESCE((SELECT w.ShippingPrice FROM ShippingMethodsWeights w
                   WHERE w.ShippingID = ShippingID AND w.AboveLimit <= Weight
                   ORDER BY w.AboveLimit DESC LIMIT 1), 0);
END$$

-- The discount of the highest subtotal band the subtotal reaches, 0 without one.
DROP PROCEDURE IF EXISTS GetShippingDiscount$$
CREATE PROCEDURE GetShippingDiscount(ShippingID INT, SubTotal DECIMAL(19,4))
BEGIN
  SELECT COALESCE((SELECT c.ShippingDiscount FROM ShippingMethodsCosts c
                   WHERE c.ShippingID = ShippingID AND c.CostLimit <= SubTotal
                   ORDER BY c.CostLimit DESC LIMIT 1), 0);
END$$

-- ================================================================ specifications

DROP PROCEDURE IF EXISTS AddSpecificationCategory$$
CREATE PROCEDURE AddSpecificationCategory(CategoryID INT, SpecCatName VARCHAR(125))
BEGIN
  INSERT INTO SpecificationsCategories (CategoryID, SpecCatName) VALUES (CategoryID, SpecCatName);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetSpecificationsCategories$$
CREATE PROCEDURE GetSpecificationsCategories(CategoryID INT)
BEGIN
  SELECT sc.SpecCatID, sc.SpecCatName, sc.CategoryID
  FROM SpecificationsCategories sc WHERE sc.CategoryID = CategoryID ORDER BY sc.SpecCatID;
END$$

DROP PROCEDURE IF EXISTS UpdateSpecificationsCategory$$
CREATE PROCEDURE UpdateSpecificationsCategory(SpecCatID INT, SpecCatName VARCHAR(125))
BEGIN
  UPDATE SpecificationsCategories sc SET sc.SpecCatName = SpecCatName WHERE sc.SpecCatID = SpecCatID;
END$$

DROP PROCEDURE IF EXISTS GetSpecifications$$
CREATE PROCEDURE GetSpecifications(SpecCatID INT)
BEGIN
  SELECT s.SpecID, s.SpecName, s.SpecType FROM Specifications s WHERE s.SpecCatID = SpecCatID ORDER BY s.SpecID;
END$$

DROP PROCEDURE IF EXISTS AddSpecification$$
CREATE PROCEDURE AddSpecification(SpecCatID INT, SpecName VARCHAR(125), SpecType SMALLINT)
BEGIN
  INSERT INTO Specifications (SpecCatID, SpecName, SpecType) VALUES (SpecCatID, SpecName, SpecType);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS UpdateSpecification$$
CREATE PROCEDURE UpdateSpecification(SpecID INT, SpecName VARCHAR(125))
BEGIN
  UPDATE Specifications s SET s.SpecName = SpecName WHERE s.SpecID = SpecID;
END$$

-- A specification goes with its values and the products' values of it.
DROP PROCEDURE IF EXISTS DeleteSpecification$$
CREATE PROCEDURE DeleteSpecification(SpecID INT)
BEGIN
  DELETE ps FROM ProductsSpecifications ps WHERE ps.SpecID = SpecID;
  DELETE sv FROM SpecificationsValues sv WHERE sv.SpecID = SpecID;
  DELETE s FROM Specifications s WHERE s.SpecID = SpecID;
END$$

DROP PROCEDURE IF EXISTS GetProductSpecificationsByCatSpec$$
CREATE PROCEDURE GetProductSpecificationsByCatSpec(SpecCatID INT, ProductID INT)
BEGIN
  SELECT s.SpecID, s.SpecName, s.SpecType, ps.SpecValue, ps.SpecValueID
  FROM Specifications s LEFT JOIN ProductsSpecifications ps ON ps.SpecID = s.SpecID AND ps.ProductID = ProductID
  WHERE s.SpecCatID = SpecCatID ORDER BY s.SpecID;
END$$

DROP PROCEDURE IF EXISTS GetSpecificationValues$$
CREATE PROCEDURE GetSpecificationValues(SpecID INT)
BEGIN
  SELECT sv.SpecValueID, sv.SpecValue FROM SpecificationsValues sv WHERE sv.SpecID = SpecID ORDER BY sv.SpecValueID;
END$$

DROP PROCEDURE IF EXISTS UpdateProductSpecificationValue$$
CREATE PROCEDURE UpdateProductSpecificationValue(ProductID INT, SpecID INT, SpecValue TEXT)
BEGIN
  INSERT INTO ProductsSpecifications (ProductID, SpecID, SpecValue) VALUES (ProductID, SpecID, SpecValue)
  ON DUPLICATE KEY UPDATE SpecValue = VALUES(SpecValue);
END$$

DROP PROCEDURE IF EXISTS UpdateProductSpecificationValueID$$
CREATE PROCEDURE UpdateProductSpecificationValueID(ProductID INT, SpecID INT, SpecValueID INT)
BEGIN
  INSERT INTO ProductsSpecifications (ProductID, SpecID, SpecValueID) VALUES (ProductID, SpecID, SpecValueID)
  ON DUPLICATE KEY UPDATE SpecValueID = VALUES(SpecValueID);
END$$

-- ================================================================ templates and URLs

DROP PROCEDURE IF EXISTS UpdateTemplate$$
CREATE PROCEDURE UpdateTemplate(TemplateCode VARCHAR(50), TemplateContent MEDIUMTEXT)
BEGIN
  UPDATE Templates t SET t.TemplateContent = TemplateContent WHERE t.TemplateCode = TemplateCode;
END$$

-- The URL is registered before its object exists; UpdateUrlID gives it the object's ID.
-- A URL already in use is refused by the key, so no object takes over another's URL.
DROP PROCEDURE IF EXISTS AddNewUrl$$
CREATE PROCEDURE AddNewUrl(URL VARCHAR(125), URLType SMALLINT)
BEGIN
  INSERT INTO URLs (URL, URLType, ID) VALUES (URL, URLType, 0);
END$$

DROP PROCEDURE IF EXISTS UpdateUrlID$$
CREATE PROCEDURE UpdateUrlID(URL VARCHAR(125), ID INT)
BEGIN
  UPDATE URLs u SET u.ID = ID WHERE u.URL = URL;
END$$

DROP PROCEDURE IF EXISTS URLExists$$
CREATE PROCEDURE URLExists(URL VARCHAR(125))
BEGIN
  SELECT COUNT(*) FROM URLs u WHERE u.URL = URL;
END$$

DROP PROCEDURE IF EXISTS URLExistsOther$$
CREATE PROCEDURE URLExistsOther(URL VARCHAR(125), URLType SMALLINT, ID INT)
BEGIN
  SELECT COUNT(*) AS TotalMatches FROM URLs u WHERE u.URL = URL AND NOT (u.URLType = URLType AND u.ID = ID);
END$$

-- Renames the URL of an object and keeps the object's own URL column in step.
DROP PROCEDURE IF EXISTS UpdateURL$$
CREATE PROCEDURE UpdateURL(NewURL VARCHAR(125), URLType INT, ID INT)
BEGIN
  DELETE u FROM URLs u WHERE u.URLType = URLType AND u.ID = ID;
  INSERT INTO URLs (URL, URLType, ID) VALUES (NewURL, URLType, ID);
  IF URLType = 1 THEN
    UPDATE Product p SET p.ProductURL = NewURL WHERE p.ProductID = ID;
  ELSEIF URLType = 2 THEN
    UPDATE Categories c SET c.CategoryURL = NewURL WHERE c.CategoryID = ID;
  ELSEIF URLType = 3 THEN
    UPDATE Manufacturers m SET m.ManufacturerURL = NewURL WHERE m.ManufacturerID = ID;
  END IF;
END$$

-- ================================================================ customers and customer fields

-- Returns 0 when the e-mail is already registered. A new customer gets empty billing (1) and
-- shipping (2) addresses.
DROP PROCEDURE IF EXISTS AddNewUser$$
CREATE PROCEDURE AddNewUser(Email VARCHAR(255), FullName VARCHAR(255))
BEGIN
  DECLARE newID INT DEFAULT 0;
  IF NOT EXISTS (SELECT 1 FROM Users u WHERE u.Email = Email) THEN
    INSERT INTO Users (Email, FullName) VALUES (Email, FullName);
    SET newID = LAST_INSERT_ID();
    INSERT INTO UsersAddresses (UserID, AddressType, FullName) VALUES (newID, 1, FullName), (newID, 2, FullName);
  END IF;
  SELECT newID;
END$$

DROP PROCEDURE IF EXISTS UpdateUserPassword$$
CREATE PROCEDURE UpdateUserPassword(UserID INT, NewPassword VARCHAR(255))
BEGIN
  UPDATE Users u SET u.Password = NewPassword WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS UpdateContactInformation$$
CREATE PROCEDURE UpdateContactInformation(UserID INT, Email VARCHAR(255), FullName VARCHAR(255), Phone VARCHAR(50), Active TINYINT(1))
BEGIN
  UPDATE Users u SET u.Email = Email, u.FullName = FullName, u.Phone = Phone, u.Active = Active WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS DeleteUser$$
CREATE PROCEDURE DeleteUser(UserID INT)
BEGIN
  DELETE ua FROM UsersAddresses ua WHERE ua.UserID = UserID;
  DELETE ufd FROM UsersFieldsData ufd WHERE ufd.UserID = UserID;
  DELETE f FROM Favorites f WHERE f.UserID = UserID;
  DELETE du FROM DiscountsUsers du WHERE du.UserID = UserID;
  DELETE u FROM Users u WHERE u.UserID = UserID;
END$$

DROP PROCEDURE IF EXISTS AddNewUserField$$
CREATE PROCEDURE AddNewUserField(FieldName VARCHAR(30), FieldDescription VARCHAR(255), FieldType SMALLINT, FieldLocation SMALLINT, FieldRequired TINYINT(1))
BEGIN
  INSERT INTO UserFields (FieldName, FieldDescription, FieldType, FieldLocation, FieldRequired)
  VALUES (FieldName, FieldDescription, FieldType, FieldLocation, FieldRequired);
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetUserField$$
CREATE PROCEDURE GetUserField(FieldID INT)
BEGIN
  SELECT f.FieldID, f.FieldName, f.FieldDescription, f.FieldType, t.FieldTypeName, f.FieldLocation, f.FieldRequired
  FROM UserFields f LEFT JOIN FieldTypes t ON t.FieldTypeID = f.FieldType
  WHERE f.FieldID = FieldID;
END$$

DROP PROCEDURE IF EXISTS UpdateUserField$$
CREATE PROCEDURE UpdateUserField(FieldName VARCHAR(30), FieldDescription VARCHAR(255), FieldID INT, FieldRequired TINYINT(1))
BEGIN
  UPDATE UserFields f SET f.FieldName = FieldName, f.FieldDescription = FieldDescription, f.FieldRequired = FieldRequired
  WHERE f.FieldID = FieldID;
END$$

DROP PROCEDURE IF EXISTS AddUserFieldValue$$
CREATE PROCEDURE AddUserFieldValue(FieldID INT, FieldValueName VARCHAR(255))
BEGIN
  INSERT INTO UserFieldsValues (FieldID, FieldValue) VALUES (FieldID, FieldValueName);
END$$

-- ================================================================ orders

DROP PROCEDURE IF EXISTS AddNewOrderID$$
CREATE PROCEDURE AddNewOrderID()
BEGIN
  INSERT INTO Orders (SubmissionDate) VALUES (NOW());
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS AddProductToOrder$$
CREATE PROCEDURE AddProductToOrder(ProductID INT, StackID INT, OrderID INT, Quantity SMALLINT, UnitPrice DECIMAL(19,4), DiscountedValue DECIMAL(19,4))
BEGIN
  INSERT INTO OrdersProducts (OrderID, ProductID, StackID, Quantity, UnitPrice, DiscountedValue)
  VALUES (OrderID, ProductID, StackID, Quantity, UnitPrice, DiscountedValue)
  ON DUPLICATE KEY UPDATE Quantity = VALUES(Quantity), UnitPrice = VALUES(UnitPrice), DiscountedValue = VALUES(DiscountedValue);
END$$

-- ================================================================ content pages, requests, contacts

DROP PROCEDURE IF EXISTS AddNewContentPage$$
CREATE PROCEDURE AddNewContentPage(PageURL VARCHAR(125), PageTitle VARCHAR(255), Description VARCHAR(255))
BEGIN
  INSERT INTO Pages (PageURL, PageTitle, Description, Content) VALUES (PageURL, PageTitle, Description, '');
  SELECT LAST_INSERT_ID();
END$$

DROP PROCEDURE IF EXISTS GetPageData$$
CREATE PROCEDURE GetPageData(PageID INT)
BEGIN
  SELECT p.* FROM Pages p WHERE p.PageID = PageID;
END$$

DROP PROCEDURE IF EXISTS UpdatePageContent$$
CREATE PROCEDURE UpdatePageContent(PageID INT, PageURL VARCHAR(125), PageTitle VARCHAR(255), Description VARCHAR(255), Content MEDIUMTEXT)
BEGIN
  UPDATE Pages p SET p.PageURL = PageURL, p.PageTitle = PageTitle, p.Description = Description, p.Content = Content
  WHERE p.PageID = PageID;
END$$

DROP PROCEDURE IF EXISTS DeleteContentPage$$
CREATE PROCEDURE DeleteContentPage(PageID INT)
BEGIN
  DELETE p FROM Pages p WHERE p.PageID = PageID;
END$$

-- Reading a request returns it as it was and marks it read.
DROP PROCEDURE IF EXISTS GetProductRequest$$
CREATE PROCEDURE GetProductRequest(RequestID INT)
BEGIN
  SELECT r.* FROM ProductRequests r WHERE r.RequestID = RequestID;
  UPDATE ProductRequests r SET r.IsRead = 1 WHERE r.RequestID = RequestID;
END$$

-- The reply waits in Request until it is mailed (ResponsePending).
DROP PROCEDURE IF EXISTS ReplyToProductRequest$$
CREATE PROCEDURE ReplyToProductRequest(RequestID INT, Request MEDIUMTEXT, Subject VARCHAR(255))
BEGIN
  UPDATE ProductRequests r SET r.Request = Request, r.ResponseSubject = Subject, r.ResponsePending = 1, r.IsRead = 1
  WHERE r.RequestID = RequestID;
END$$

DROP PROCEDURE IF EXISTS GetSiteContact$$
CREATE PROCEDURE GetSiteContact(ContactID INT)
BEGIN
  SELECT c.* FROM SiteContacts c WHERE c.ContactID = ContactID;
  UPDATE SiteContacts c SET c.IsRead = 1 WHERE c.ContactID = ContactID;
END$$

DROP PROCEDURE IF EXISTS ReplyToSiteContact$$
CREATE PROCEDURE ReplyToSiteContact(ContactID INT, Request MEDIUMTEXT, Subject VARCHAR(255))
BEGIN
  UPDATE SiteContacts c SET c.Request = Request, c.ResponseSubject = Subject, c.ResponsePending = 1, c.IsRead = 1
  WHERE c.ContactID = ContactID;
END$$

-- ================================================================ administrators

-- One row for a matching user name and password (the password compared case-sensitively).
DROP PROCEDURE IF EXISTS IsAdminPassword$$
CREATE PROCEDURE IsAdminPassword(AdminPassword VARCHAR(255), AdminUser VARCHAR(50))
BEGIN
  SELECT a.AdminID, a.AdminUser, a.AdminFullName, a.IsAdmin
  FROM Admins a WHERE a.AdminUser = AdminUser AND BINARY a.AdminPassword = AdminPassword;
END$$

DELIMITER ;
