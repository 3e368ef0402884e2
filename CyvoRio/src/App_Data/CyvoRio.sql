-- CyvoRio database: tables, application account and the seed data the site needs.
-- Load with: mariadb < CyvoRio.sql  (then Admin.sql and Frontend.sql for the procedures).
-- Flags are TINYINT(1) so they reach the site as Boolean; money is DECIMAL(19,4).

CREATE DATABASE IF NOT EXISTS CyvoRio CHARACTER SET utf8mb4 COLLATE utf8mb4_general_ci;
USE CyvoRio;

-- ---------------------------------------------------------------- catalogue

-- Sections are the rows with ParentID 0; every other row is a category under its SectionID.
CREATE TABLE IF NOT EXISTS Categories (
  CategoryID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CategoryName VARCHAR(125) NOT NULL DEFAULT '',
  CategoryURL VARCHAR(125) NOT NULL DEFAULT '',
  CategoryDesc VARCHAR(125) NOT NULL DEFAULT '',
  CategoryDetails TEXT NULL,
  CategoryAvailable TINYINT(1) NOT NULL DEFAULT 1,
  CategoryImage VARCHAR(125) NOT NULL DEFAULT '',
  CategoryImageWidth INT NOT NULL DEFAULT 0,
  CategoryImageHeight INT NOT NULL DEFAULT 0,
  SectionID INT NOT NULL DEFAULT 0,
  ParentID INT NOT NULL DEFAULT 0,
  CategoryOrder INT NOT NULL DEFAULT 0,
  KEY (ParentID), KEY (SectionID)
);

-- CategoryID 0 holds the home page content; Position is 'Top' or 'Bottom'.
CREATE TABLE IF NOT EXISTS CategoryContent (
  CategoryID INT NOT NULL,
  Position VARCHAR(10) NOT NULL,
  Content MEDIUMTEXT NULL,
  PRIMARY KEY (CategoryID, Position)
);

CREATE TABLE IF NOT EXISTS CategoriesFields (
  CategoryID INT NOT NULL,
  FieldID INT NOT NULL,
  Required TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY (CategoryID, FieldID)
);

CREATE TABLE IF NOT EXISTS Product (
  ProductID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductName VARCHAR(125) NOT NULL DEFAULT '',
  ProductURL VARCHAR(125) NOT NULL DEFAULT '',
  ProductCode VARCHAR(50) NOT NULL DEFAULT '',
  ProductManufacturer INT NOT NULL DEFAULT 0,
  ProductPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  ProductListPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  ProductComision DECIMAL(19,4) NOT NULL DEFAULT 0,
  ProductMinOrder SMALLINT NOT NULL DEFAULT 1,
  ProductDescription MEDIUMTEXT NULL,
  ProductSmallDescription TEXT NULL,
  HideNotInStock TINYINT(1) NOT NULL DEFAULT 0,
  TrackInventory TINYINT(1) NOT NULL DEFAULT 0,
  StockStatusAction SMALLINT NOT NULL DEFAULT 0,
  ProductIsSpecial TINYINT(1) NOT NULL DEFAULT 0,
  ProductIsSpecialUntil DATETIME NULL,
  ProductIsAvailable TINYINT(1) NOT NULL DEFAULT 1,
  ProductIsHidden TINYINT(1) NOT NULL DEFAULT 0,
  ProductIsReturnable TINYINT(1) NOT NULL DEFAULT 0,
  ReturnableIn SMALLINT NOT NULL DEFAULT 0,
  Modified DATETIME NULL,
  Created DATETIME NULL,
  ProductBaseWeight DECIMAL(19,4) NOT NULL DEFAULT 0,
  ProductFreeShipping TINYINT(1) NOT NULL DEFAULT 0,
  ProductSHCharges DECIMAL(19,4) NOT NULL DEFAULT 0,
  DisableDiscounts TINYINT(1) NOT NULL DEFAULT 0,
  OverideDiscounts TINYINT(1) NOT NULL DEFAULT 0,
  DiscounteValue DECIMAL(19,4) NOT NULL DEFAULT 0,
  DiscounteType TINYINT(1) NOT NULL DEFAULT 0,
  ProductFile VARCHAR(255) NOT NULL DEFAULT '',
  EnableComments TINYINT(1) NOT NULL DEFAULT 0,
  ProductWebpage VARCHAR(255) NOT NULL DEFAULT '',
  ProductAditionalWebpage VARCHAR(255) NOT NULL DEFAULT '',
  ProductPrivateInfo TEXT NULL,
  KEY (ProductManufacturer)
);

CREATE TABLE IF NOT EXISTS ProductsCategories (
  ProductID INT NOT NULL,
  CategoryID INT NOT NULL,
  PRIMARY KEY (ProductID, CategoryID), KEY (CategoryID)
);

-- Top products of a category; CategoryID 0 is the home page.
CREATE TABLE IF NOT EXISTS ProductsTop (
  ProductID INT NOT NULL,
  CategoryID INT NOT NULL,
  PRIMARY KEY (ProductID, CategoryID), KEY (CategoryID)
);

-- ProductImageID is the slot within the product; slot 1 is the main image.
CREATE TABLE IF NOT EXISTS ProductImages (
  ProductID INT NOT NULL,
  ProductImageID INT NOT NULL,
  ProductImage VARCHAR(255) NOT NULL DEFAULT '',
  ProductImageWidth SMALLINT NOT NULL DEFAULT 0,
  ProductImageHeight SMALLINT NOT NULL DEFAULT 0,
  PRIMARY KEY (ProductID, ProductImageID)
);

CREATE TABLE IF NOT EXISTS ProductsRelated (
  ProductID INT NOT NULL,
  RelatedProductID INT NOT NULL,
  PRIMARY KEY (ProductID, RelatedProductID)
);

CREATE TABLE IF NOT EXISTS ProductsFree (
  ProductID INT NOT NULL,
  FreeProductID INT NOT NULL,
  Quantity INT NOT NULL DEFAULT 1,
  PRIMARY KEY (ProductID, FreeProductID)
);

CREATE TABLE IF NOT EXISTS Manufacturers (
  ManufacturerID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ManufacturerName VARCHAR(125) NOT NULL DEFAULT '',
  ManufacturerURL VARCHAR(125) NOT NULL DEFAULT '',
  ManufacturerWebsite VARCHAR(255) NOT NULL DEFAULT '',
  ManufacturerDetails TEXT NULL,
  ManufacturerAvailable TINYINT(1) NOT NULL DEFAULT 1,
  ManufacturerImage VARCHAR(125) NOT NULL DEFAULT '',
  ManufacturerImageWidth INT NOT NULL DEFAULT 0,
  ManufacturerImageHeight INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Supliers (
  SuplierID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SuplierName VARCHAR(125) NOT NULL DEFAULT '',
  SuplierCompany VARCHAR(255) NOT NULL DEFAULT '',
  SuplierAddress VARCHAR(255) NOT NULL DEFAULT '',
  SuplierEmail VARCHAR(125) NOT NULL DEFAULT '',
  SuplierDetails TEXT NULL
);

-- Value types shared by product fields (1-4), customer fields (1-3), options and variants (1-6).
CREATE TABLE IF NOT EXISTS FieldTypes (
  FieldTypeID SMALLINT NOT NULL PRIMARY KEY,
  FieldTypeName VARCHAR(50) NOT NULL
);

-- Product information fields: 1 text, 2 checkbox, 3 select, 4 multiselect.
CREATE TABLE IF NOT EXISTS Fields (
  FieldID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FieldName VARCHAR(30) NOT NULL DEFAULT '',
  FieldDescription VARCHAR(255) NOT NULL DEFAULT '',
  FieldType SMALLINT NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS FieldsValues (
  FieldValueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FieldID INT NOT NULL,
  FieldValue VARCHAR(255) NOT NULL DEFAULT '',
  KEY (FieldID)
);

-- Text fields keep FieldValue; checkbox (1 = checked) and select fields keep FieldValueID.
CREATE TABLE IF NOT EXISTS ProductsFields (
  ProductID INT NOT NULL,
  FieldID INT NOT NULL,
  FieldValue TEXT NULL,
  FieldValueID INT NULL,
  PRIMARY KEY (ProductID, FieldID)
);

-- Values chosen for multiselect fields.
CREATE TABLE IF NOT EXISTS ProductsFieldsValues (
  ProductID INT NOT NULL,
  FieldValueID INT NOT NULL,
  PRIMARY KEY (ProductID, FieldValueID)
);

-- Options: 1 text, 2 checkbox, 3 select, 4 multiselect, 5 select from source, 6 multiselect from source.
CREATE TABLE IF NOT EXISTS Options (
  OptionID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OptionName VARCHAR(30) NOT NULL DEFAULT '',
  OptionDescription VARCHAR(255) NOT NULL DEFAULT '',
  OptionType SMALLINT NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS OptionsValues (
  OptionValueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OptionID INT NOT NULL,
  OptionValue VARCHAR(255) NOT NULL DEFAULT '',
  KEY (OptionID)
);

CREATE TABLE IF NOT EXISTS ProductsOptions (
  ProductID INT NOT NULL,
  OptionID INT NOT NULL,
  OptionPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  OptionValue VARCHAR(125) NOT NULL DEFAULT '',
  PRIMARY KEY (ProductID, OptionID)
);

-- Defined option values enabled for a product (select / multiselect options).
CREATE TABLE IF NOT EXISTS ProductsOptionsValues (
  ProductID INT NOT NULL,
  OptionID INT NOT NULL,
  OptionValueID INT NOT NULL,
  PRIMARY KEY (ProductID, OptionID, OptionValueID)
);

-- Values typed for one product (options from source).
CREATE TABLE IF NOT EXISTS ProductsOptionsSourceValues (
  OptionValueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  OptionID INT NOT NULL,
  OptionValue VARCHAR(255) NOT NULL DEFAULT '',
  KEY (ProductID, OptionID)
);

CREATE TABLE IF NOT EXISTS Variants (
  VariantID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  VariantName VARCHAR(30) NOT NULL DEFAULT '',
  VariantDescription VARCHAR(255) NOT NULL DEFAULT '',
  VariantType SMALLINT NOT NULL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS VariantsValues (
  VariantValueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  VariantID INT NOT NULL,
  VariantValue VARCHAR(255) NOT NULL DEFAULT '',
  KEY (VariantID)
);

CREATE TABLE IF NOT EXISTS ProductsVariants (
  ProductID INT NOT NULL,
  VariantID INT NOT NULL,
  VariantPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  VariantValue VARCHAR(125) NOT NULL DEFAULT '',
  PRIMARY KEY (ProductID, VariantID)
);

CREATE TABLE IF NOT EXISTS ProductsVariantsValues (
  ProductID INT NOT NULL,
  VariantID INT NOT NULL,
  VariantValueID INT NOT NULL,
  PRIMARY KEY (ProductID, VariantID, VariantValueID)
);

CREATE TABLE IF NOT EXISTS ProductsVariantsSourceValues (
  VariantValueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  VariantID INT NOT NULL,
  VariantValue VARCHAR(255) NOT NULL DEFAULT '',
  KEY (ProductID, VariantID)
);

-- A stack is one combination of variant values of a product, numbered 1..n per product.
CREATE TABLE IF NOT EXISTS ProductStacks (
  ProductID INT NOT NULL,
  StackID INT NOT NULL,
  Price DECIMAL(19,4) NOT NULL DEFAULT 0,
  Code VARCHAR(50) NOT NULL DEFAULT '',
  Stock INT NOT NULL DEFAULT 0,
  Hold INT NOT NULL DEFAULT 0,
  PRIMARY KEY (ProductID, StackID)
);

CREATE TABLE IF NOT EXISTS StacksCombinations (
  ProductID INT NOT NULL,
  StackID INT NOT NULL,
  VariantID INT NOT NULL,
  VariantValueID INT NOT NULL,
  PRIMARY KEY (ProductID, StackID, VariantID)
);

-- ReductionType 1 = absolute amount, 0 = percentage.
CREATE TABLE IF NOT EXISTS ProductsWholesale (
  WholesaleID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  Quantity INT NOT NULL DEFAULT 0,
  Reduction DECIMAL(19,4) NOT NULL DEFAULT 0,
  ReductionType TINYINT(1) NOT NULL DEFAULT 0,
  KEY (ProductID)
);

-- Specification groups of a category, their specifications (SpecType 1 text, 2 checkbox,
-- 3 select), the values of select specifications and the values of each product.
CREATE TABLE IF NOT EXISTS SpecificationsCategories (
  SpecCatID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CategoryID INT NOT NULL,
  SpecCatName VARCHAR(125) NOT NULL DEFAULT '',
  KEY (CategoryID)
);

CREATE TABLE IF NOT EXISTS Specifications (
  SpecID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SpecCatID INT NOT NULL,
  SpecName VARCHAR(125) NOT NULL DEFAULT '',
  SpecType SMALLINT NOT NULL DEFAULT 1,
  KEY (SpecCatID)
);

CREATE TABLE IF NOT EXISTS SpecificationsValues (
  SpecValueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SpecID INT NOT NULL,
  SpecValue VARCHAR(255) NOT NULL DEFAULT '',
  KEY (SpecID)
);

-- Text specifications keep SpecValue; checkbox (1 = checked) and select keep SpecValueID.
CREATE TABLE IF NOT EXISTS ProductsSpecifications (
  ProductID INT NOT NULL,
  SpecID INT NOT NULL,
  SpecValue TEXT NULL,
  SpecValueID INT NULL,
  PRIMARY KEY (ProductID, SpecID)
);

CREATE TABLE IF NOT EXISTS ProductsTaxes (
  ProductID INT NOT NULL,
  TaxID INT NOT NULL,
  PRIMARY KEY (ProductID, TaxID)
);

CREATE TABLE IF NOT EXISTS ProductsShipping (
  ProductID INT NOT NULL,
  ShippingID INT NOT NULL,
  PRIMARY KEY (ProductID, ShippingID)
);

-- URLType 1 product, 2 section/category, 3 manufacturer; ID is set once the object exists.
CREATE TABLE IF NOT EXISTS URLs (
  URL VARCHAR(125) NOT NULL PRIMARY KEY,
  URLType SMALLINT NOT NULL DEFAULT 0,
  ID INT NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS Searches (
  SearchID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  SearchTerm VARCHAR(255) NOT NULL DEFAULT '',
  SearchDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  ProductsCount INT NOT NULL DEFAULT 0,
  KEY (SearchTerm)
);
-- CategoryList: the categories a search was limited to, NULL for a plain search.
ALTER TABLE Searches ADD COLUMN IF NOT EXISTS CategoryList TEXT NULL;

CREATE TABLE IF NOT EXISTS SearchResults (
  SearchID INT NOT NULL,
  ProductID INT NOT NULL,
  Relevance INT NOT NULL DEFAULT 0,
  PRIMARY KEY (SearchID, ProductID)
);

-- ---------------------------------------------------------------- customers and content

CREATE TABLE IF NOT EXISTS Users (
  UserID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Email VARCHAR(255) NOT NULL DEFAULT '',
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Password VARCHAR(255) NOT NULL DEFAULT '',
  Phone VARCHAR(50) NOT NULL DEFAULT '',
  Active TINYINT(1) NOT NULL DEFAULT 0,
  SameAsBilling TINYINT(1) NOT NULL DEFAULT 1,
  Created DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (Email)
);

-- AddressType 1 billing, 2 shipping. CityID is NULL when the address has only a state.
CREATE TABLE IF NOT EXISTS UsersAddresses (
  UserID INT NOT NULL,
  AddressType TINYINT NOT NULL,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Address VARCHAR(255) NOT NULL DEFAULT '',
  CountryID INT NULL,
  StateID INT NULL,
  CityID INT NULL,
  OtherCity VARCHAR(125) NOT NULL DEFAULT '',
  ZipCode VARCHAR(20) NOT NULL DEFAULT '',
  PRIMARY KEY (UserID, AddressType)
);

-- FieldLocation 0 contact, 1 billing, 2 shipping, 3 billing and shipping; FieldType 1 text,
-- 2 checkbox, 3 select.
CREATE TABLE IF NOT EXISTS UserFields (
  FieldID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FieldName VARCHAR(30) NOT NULL DEFAULT '',
  FieldDescription VARCHAR(255) NOT NULL DEFAULT '',
  FieldType SMALLINT NOT NULL DEFAULT 1,
  FieldLocation SMALLINT NOT NULL DEFAULT 0,
  FieldRequired TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS UserFieldsValues (
  FieldValueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FieldID INT NOT NULL,
  FieldValue VARCHAR(255) NOT NULL DEFAULT '',
  KEY (FieldID)
);

-- Values of the customer fields; FieldLocation 0 contact/options, 1 billing, 2 shipping.
CREATE TABLE IF NOT EXISTS UsersFieldsData (
  UserID INT NOT NULL,
  FieldID INT NOT NULL,
  FieldLocation SMALLINT NOT NULL,
  FieldValue TEXT NULL,
  FieldValueID INT NULL,
  PRIMARY KEY (UserID, FieldID, FieldLocation)
);

CREATE TABLE IF NOT EXISTS Favorites (
  UserID INT NOT NULL,
  ProductID INT NOT NULL,
  Added DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  PRIMARY KEY (UserID, ProductID)
);

CREATE TABLE IF NOT EXISTS Comments (
  CommentID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  UserID INT NOT NULL DEFAULT 0,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Comment TEXT NULL,
  Stars SMALLINT NOT NULL DEFAULT 0,
  IP VARCHAR(50) NOT NULL DEFAULT '',
  Validated TINYINT(1) NOT NULL DEFAULT 0,
  Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (ProductID)
);

-- Request holds the reply and ResponseSubject its subject.
CREATE TABLE IF NOT EXISTS ProductRequests (
  RequestID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL DEFAULT 0,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Email VARCHAR(255) NOT NULL DEFAULT '',
  Subject VARCHAR(255) NOT NULL DEFAULT '',
  Question TEXT NULL,
  IP VARCHAR(50) NOT NULL DEFAULT '',
  Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  IsRead TINYINT(1) NOT NULL DEFAULT 0,
  Responded TINYINT(1) NOT NULL DEFAULT 0,
  ResponsePending TINYINT(1) NOT NULL DEFAULT 0,
  Request MEDIUMTEXT NULL,
  ResponseSubject VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS ProductRecommendations (
  RecommendationID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProductID INT NOT NULL,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Email VARCHAR(255) NOT NULL DEFAULT '',
  IP VARCHAR(50) NOT NULL DEFAULT '',
  Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);
-- Sent: the sender mailed it.
ALTER TABLE ProductRecommendations ADD COLUMN IF NOT EXISTS Sent TINYINT(1) NOT NULL DEFAULT 0;

CREATE TABLE IF NOT EXISTS SiteContacts (
  ContactID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Email VARCHAR(255) NOT NULL DEFAULT '',
  Subject VARCHAR(255) NOT NULL DEFAULT '',
  Question TEXT NULL,
  IP VARCHAR(50) NOT NULL DEFAULT '',
  Date DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  IsRead TINYINT(1) NOT NULL DEFAULT 0,
  Responded TINYINT(1) NOT NULL DEFAULT 0,
  ResponsePending TINYINT(1) NOT NULL DEFAULT 0,
  Request MEDIUMTEXT NULL,
  ResponseSubject VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS Pages (
  PageID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PageURL VARCHAR(125) NOT NULL DEFAULT '',
  PageTitle VARCHAR(255) NOT NULL DEFAULT '',
  Description VARCHAR(255) NOT NULL DEFAULT '',
  Content MEDIUMTEXT NULL,
  IsPermanent TINYINT(1) NOT NULL DEFAULT 0,
  KEY (PageURL)
);

-- TemplateVariables lists the placeholders of the content separated by '|'.
CREATE TABLE IF NOT EXISTS Templates (
  TemplateCode VARCHAR(50) NOT NULL PRIMARY KEY,
  TemplateName VARCHAR(125) NOT NULL DEFAULT '',
  TemplateDesc VARCHAR(255) NOT NULL DEFAULT '',
  TemplateContent MEDIUMTEXT NULL,
  TemplateVariables VARCHAR(255) NOT NULL DEFAULT ''
);

-- Groups is a comma list of GroupIDs.
CREATE TABLE IF NOT EXISTS Newsletters (
  NewsletterID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NewsletterName VARCHAR(255) NOT NULL DEFAULT '',
  NewsletterSubject VARCHAR(255) NOT NULL DEFAULT '',
  TrackNewsletter TINYINT(1) NOT NULL DEFAULT 0,
  StartDate DATETIME NULL,
  EndDate DATETIME NULL,
  EmailContent MEDIUMTEXT NULL,
  Groups VARCHAR(255) NOT NULL DEFAULT '',
  NewslettedGUID CHAR(36) NOT NULL DEFAULT '',
  IsSent TINYINT(1) NOT NULL DEFAULT 0,
  Created DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP
);

CREATE TABLE IF NOT EXISTS NewsletterGroups (
  GroupID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NewsLetterGroupName VARCHAR(125) NOT NULL DEFAULT '',
  NewsLetterGroupDesc VARCHAR(255) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS Subscribers (
  SubscriberID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  Email VARCHAR(255) NOT NULL,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  GroupID INT NOT NULL DEFAULT 0,
  SubscriptionIP VARCHAR(50) NOT NULL DEFAULT '',
  Comments TEXT NULL,
  SubscriptionDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY (Email)
);

CREATE TABLE IF NOT EXISTS NewsletterAditionalEmails (
  NewsletterID INT NOT NULL,
  Email VARCHAR(255) NOT NULL,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  PRIMARY KEY (NewsletterID, Email)
);

CREATE TABLE IF NOT EXISTS NewsletterQueue (
  QueueID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  NewsletterID INT NOT NULL,
  Email VARCHAR(255) NOT NULL DEFAULT '',
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  IsSent TINYINT(1) NOT NULL DEFAULT 0,
  SentDate DATETIME NULL,
  Created DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (NewsletterID)
);

CREATE TABLE IF NOT EXISTS Admins (
  AdminID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  AdminUser VARCHAR(50) NOT NULL,
  AdminPassword VARCHAR(255) NOT NULL DEFAULT '',
  AdminFullName VARCHAR(125) NOT NULL DEFAULT '',
  IsAdmin TINYINT(1) NOT NULL DEFAULT 0,
  UNIQUE KEY (AdminUser)
);

-- ---------------------------------------------------------------- orders, money, geography

CREATE TABLE IF NOT EXISTS OrderStatuses (
  OrderStatusID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrderStatusName VARCHAR(125) NOT NULL DEFAULT '',
  OrderStatusDetails VARCHAR(255) NOT NULL DEFAULT ''
);

-- OrderState 0 Pending, 1 Completed, 2 Waiting for payment, 3 Finalised, 4 Payment needs approval.
CREATE TABLE IF NOT EXISTS Orders (
  OrderID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserID INT NOT NULL DEFAULT 0,
  Email VARCHAR(255) NOT NULL DEFAULT '',
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Phone VARCHAR(50) NOT NULL DEFAULT '',
  SameAsBilling TINYINT(1) NOT NULL DEFAULT 1,
  OrderState SMALLINT NOT NULL DEFAULT 0,
  OrderStatusID INT NOT NULL DEFAULT 1,
  ShippingID INT NOT NULL DEFAULT 0,
  PaymentID INT NOT NULL DEFAULT 0,
  DiscountID INT NOT NULL DEFAULT 0,
  BaseTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
  DiscountTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
  TaxesTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
  SubTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
  Weight DECIMAL(19,4) NOT NULL DEFAULT 0,
  ShippingPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  ShippingDiscount DECIMAL(19,4) NOT NULL DEFAULT 0,
  ShippingTax DECIMAL(19,4) NOT NULL DEFAULT 0,
  ShippingTotal DECIMAL(19,4) NOT NULL DEFAULT 0,
  OveralTaxes DECIMAL(19,4) NOT NULL DEFAULT 0,
  OveralDiscount DECIMAL(19,4) NOT NULL DEFAULT 0,
  FinalPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  DiscountInfo TEXT NULL,
  DiscountDetails TEXT NULL,
  SubmissionDate DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  KEY (UserID)
);

-- AddressType 1 billing, 2 shipping.
CREATE TABLE IF NOT EXISTS OrdersAddresses (
  OrderID INT NOT NULL,
  AddressType TINYINT NOT NULL,
  FullName VARCHAR(255) NOT NULL DEFAULT '',
  Address VARCHAR(255) NOT NULL DEFAULT '',
  CountryID INT NULL,
  StateID INT NULL,
  CityID INT NULL,
  OtherCity VARCHAR(125) NOT NULL DEFAULT '',
  ZipCode VARCHAR(20) NOT NULL DEFAULT '',
  PRIMARY KEY (OrderID, AddressType)
);

-- FieldLocation 0 contact/options, 1 billing, 2 shipping (fields of UserFields).
CREATE TABLE IF NOT EXISTS OrdersFieldsData (
  OrderID INT NOT NULL,
  FieldID INT NOT NULL,
  FieldLocation SMALLINT NOT NULL,
  FieldValue TEXT NULL,
  FieldValueID INT NULL,
  PRIMARY KEY (OrderID, FieldID, FieldLocation)
);

-- One line per (order, product, stack); LineID gives the order in which lines were added.
CREATE TABLE IF NOT EXISTS OrdersProducts (
  LineID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  OrderID INT NOT NULL,
  ProductID INT NOT NULL,
  StackID INT NOT NULL,
  Quantity INT NOT NULL DEFAULT 1,
  UnitPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  DiscountedValue DECIMAL(19,4) NOT NULL DEFAULT 0,
  ProductTax DECIMAL(19,4) NOT NULL DEFAULT 0,
  PriceWithTaxes DECIMAL(19,4) NOT NULL DEFAULT 0,
  FinalPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  Added DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
  UNIQUE KEY (OrderID, ProductID, StackID)
);

-- A checkbox option is OptionValueID 1; a multiselect keeps a comma list of ids in OptionValue.
CREATE TABLE IF NOT EXISTS OrdersProductsOptions (
  OrderID INT NOT NULL,
  ProductID INT NOT NULL,
  StackID INT NOT NULL,
  OptionID INT NOT NULL,
  OptionValueID INT NULL,
  OptionValue TEXT NULL,
  PRIMARY KEY (OrderID, ProductID, StackID, OptionID)
);

-- DependsOn 1 = the billing address decides the tax, 0 = the shipping address.
CREATE TABLE IF NOT EXISTS Taxes (
  TaxID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  TaxName VARCHAR(125) NOT NULL DEFAULT '',
  TaxDetails TEXT NULL,
  TaxCode VARCHAR(50) NOT NULL DEFAULT '',
  TaxReg VARCHAR(125) NOT NULL DEFAULT '',
  DependsOn TINYINT(1) NOT NULL DEFAULT 0,
  Taxavailable TINYINT(1) NOT NULL DEFAULT 0
);

-- Taxes applied to the whole order.
CREATE TABLE IF NOT EXISTS OveralTaxes (
  TaxID INT NOT NULL PRIMARY KEY
);

CREATE TABLE IF NOT EXISTS TaxesDestinations (
  TaxID INT NOT NULL,
  DestinationID INT NOT NULL,
  DestinationFormula TEXT NULL,
  PRIMARY KEY (TaxID, DestinationID)
);

CREATE TABLE IF NOT EXISTS Destinations (
  DestinationID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DestionationName VARCHAR(125) NOT NULL DEFAULT '',
  DestionationZip TEXT NULL,
  DestinationAddress TEXT NULL,
  DestinationCities TEXT NULL
);

CREATE TABLE IF NOT EXISTS DestinationsCountries (
  DestinationID INT NOT NULL,
  CountryID INT NOT NULL,
  PRIMARY KEY (DestinationID, CountryID)
);

CREATE TABLE IF NOT EXISTS DestinationsStates (
  DestinationID INT NOT NULL,
  StateID INT NOT NULL,
  PRIMARY KEY (DestinationID, StateID)
);

CREATE TABLE IF NOT EXISTS DestinationsCities (
  DestinationID INT NOT NULL,
  CityID INT NOT NULL,
  PRIMARY KEY (DestinationID, CityID)
);

CREATE TABLE IF NOT EXISTS Countries (
  CountryID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CountryName VARCHAR(125) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS States (
  StateID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  CountryID INT NOT NULL,
  StateName VARCHAR(125) NOT NULL DEFAULT '',
  KEY (CountryID)
);

CREATE TABLE IF NOT EXISTS Cities (
  CityID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  StateID INT NOT NULL,
  CityName VARCHAR(125) NOT NULL DEFAULT '',
  KEY (StateID)
);

CREATE TABLE IF NOT EXISTS ShippingServices (
  ShippingServiceID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ShippingServiceName VARCHAR(125) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS Shipping (
  ShippingID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ShippingName VARCHAR(125) NOT NULL DEFAULT '',
  ShippingDesc TEXT NULL,
  DeliveryTime VARCHAR(125) NOT NULL DEFAULT '',
  WeightLimitUp DECIMAL(19,4) NOT NULL DEFAULT 0,
  WeightLimitDown DECIMAL(19,4) NOT NULL DEFAULT 0,
  ShippingServiceID INT NOT NULL DEFAULT 0,
  DestinationID INT NOT NULL DEFAULT 0,
  ShippingAvailable TINYINT(1) NOT NULL DEFAULT 0
);

-- Price of a method for an order weight above AboveLimit (the highest band reached applies).
CREATE TABLE IF NOT EXISTS ShippingMethodsWeights (
  WeightID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ShippingID INT NOT NULL,
  AboveLimit DECIMAL(19,4) NOT NULL DEFAULT 0,
  ShippingPrice DECIMAL(19,4) NOT NULL DEFAULT 0,
  KEY (ShippingID)
);

-- Discount of a method for an order subtotal above CostLimit (the highest band reached applies).
CREATE TABLE IF NOT EXISTS ShippingMethodsCosts (
  CostID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ShippingID INT NOT NULL,
  CostLimit DECIMAL(19,4) NOT NULL DEFAULT 0,
  ShippingDiscount DECIMAL(19,4) NOT NULL DEFAULT 0,
  KEY (ShippingID)
);

CREATE TABLE IF NOT EXISTS ShippingTaxes (
  ShippingID INT NOT NULL,
  TaxID INT NOT NULL,
  PRIMARY KEY (ShippingID, TaxID)
);

CREATE TABLE IF NOT EXISTS Payments (
  PaymentID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  PaymentName VARCHAR(50) NOT NULL DEFAULT '',
  PaymentDesc VARCHAR(255) NOT NULL DEFAULT '',
  PaymentAvailable TINYINT(1) NOT NULL DEFAULT 1
);

-- DiscountTypeID 1-11 (see DiscountTypes); DiscountedTypeID 1 = absolute amount, 0 = percentage.
CREATE TABLE IF NOT EXISTS DiscountTypes (
  DiscountTypeID SMALLINT NOT NULL PRIMARY KEY,
  DiscountType VARCHAR(125) NOT NULL DEFAULT ''
);

CREATE TABLE IF NOT EXISTS Discounts (
  DiscountID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DiscountName VARCHAR(125) NOT NULL DEFAULT '',
  DiscountCode VARCHAR(50) NOT NULL DEFAULT '',
  DiscountDesc TEXT NULL,
  DiscountTypeID SMALLINT NOT NULL DEFAULT 4,
  DiscountedTypeID TINYINT(1) NOT NULL DEFAULT 0,
  DiscountedValue DECIMAL(19,4) NOT NULL DEFAULT 0,
  DiscountStartDate DATETIME NULL,
  DiscountEndDate DATETIME NULL,
  DiscountActive TINYINT(1) NOT NULL DEFAULT 0,
  MaxUsage INT NOT NULL DEFAULT 0,
  KEY (DiscountCode)
);

CREATE TABLE IF NOT EXISTS DiscountsCategories (
  DiscountID INT NOT NULL,
  CategoryID INT NOT NULL,
  PRIMARY KEY (DiscountID, CategoryID)
);

CREATE TABLE IF NOT EXISTS DiscountsProducts (
  DiscountID INT NOT NULL,
  ProductID INT NOT NULL,
  PRIMARY KEY (DiscountID, ProductID)
);

-- Customers allowed to use a discount.
CREATE TABLE IF NOT EXISTS DiscountsUsers (
  DiscountID INT NOT NULL,
  UserID INT NOT NULL,
  PRIMARY KEY (DiscountID, UserID)
);

-- ---------------------------------------------------------------- account

CREATE USER IF NOT EXISTS 'cyvorio'@'localhost' IDENTIFIED BY 'cyvorio';
CREATE USER IF NOT EXISTS 'cyvorio'@'127.0.0.1' IDENTIFIED BY 'cyvorio';
GRANT ALL PRIVILEGES ON CyvoRio.* TO 'cyvorio'@'localhost';
GRANT ALL PRIVILEGES ON CyvoRio.* TO 'cyvorio'@'127.0.0.1';
FLUSH PRIVILEGES;

-- ---------------------------------------------------------------- seed

INSERT IGNORE INTO Admins (AdminUser, AdminPassword, AdminFullName, IsAdmin)
VALUES ('admin', 'admin123', 'Administrator', 1);

INSERT IGNORE INTO FieldTypes (FieldTypeID, FieldTypeName) VALUES
  (1, 'Text'), (2, 'CheckBox'), (3, 'Select'), (4, 'MultiSelect'),
  (5, 'Select from source'), (6, 'MultiSelect from source');

INSERT IGNORE INTO DiscountTypes (DiscountTypeID, DiscountType) VALUES
  (1, 'Category (once)'), (2, 'Product (once)'), (3, 'User'), (4, 'Global'),
  (5, 'Category (each)'), (6, 'Product (each)'), (7, 'User (each)'), (8, 'Global (each)'),
  (9, 'Voucher'), (10, 'Voucher (each)'), (11, 'Gift certificate');

INSERT IGNORE INTO OrderStatuses (OrderStatusID, OrderStatusName, OrderStatusDetails)
VALUES (1, 'New', 'Order received');

INSERT IGNORE INTO Payments (PaymentID, PaymentName, PaymentDesc, PaymentAvailable)
VALUES (1, 'Paypal', 'PayPal', 1);

INSERT IGNORE INTO ShippingServices (ShippingServiceID, ShippingServiceName)
VALUES (1, 'Weight and subtotal rules');

INSERT IGNORE INTO Templates (TemplateCode, TemplateName, TemplateDesc, TemplateContent, TemplateVariables)
VALUES ('newsletter', 'Newsletter', 'Frame of every newsletter e-mail',
  '<html><body><p>ViewNewsletterLink</p>NewsletterConntent<p><a href="RemoveFromNewsletterLink">Unsubscribe</a></p></body></html>',
  'ViewNewsletterLink|NewsletterConntent|RemoveFromNewsletterLink');

-- Customer letters; the TemplateName is the subject.
INSERT IGNORE INTO Templates (TemplateCode, TemplateName, TemplateDesc, TemplateContent, TemplateVariables) VALUES
  ('welcome', 'Welcome', 'Letter to a new customer',
   '<html><body><p>Dear UserFullName,</p><p>Welcome to our shop. You can log in at <a href="LoginLink">LoginLink</a>.</p></body></html>',
   'UserFullName|LoginLink'),
  ('activation', 'Account activation', 'Letter with the link that activates a customer account',
   '<html><body><p>Dear UserFullName,</p><p>Please activate your account: <a href="ActivationLink">ActivationLink</a></p></body></html>',
   'UserFullName|ActivationLink'),
  ('passwordreset', 'Password reset', 'Letter with the link where a customer sets a new password',
   '<html><body><p>Dear UserFullName,</p><p>Set a new password here: <a href="PasswordResetLink">PasswordResetLink</a></p></body></html>',
   'UserFullName|PasswordResetLink');

INSERT INTO Pages (PageURL, PageTitle, Description, Content, IsPermanent)
SELECT 'contact', 'Contact', 'Contact us', '<p>Send us a message with the form below.</p>', 1
FROM DUAL WHERE NOT EXISTS (SELECT 1 FROM Pages WHERE PageURL = 'contact');
