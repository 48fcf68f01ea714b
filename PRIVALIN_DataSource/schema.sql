-- One table per record type, columns named after the properties they fill.

CREATE TABLE store (Id BIGINT PRIMARY KEY AUTO_INCREMENT, Name VARCHAR(255), Url VARCHAR(255));

CREATE TABLE supplier (id INT PRIMARY KEY AUTO_INCREMENT, Name VARCHAR(255), DefaultShippingCost DECIMAL(12,2) NOT NULL DEFAULT 0);

CREATE TABLE category (Id BIGINT PRIMARY KEY AUTO_INCREMENT, parentID BIGINT NOT NULL DEFAULT 0, Name VARCHAR(255),
  ShortDescription TEXT, Description TEXT, MetaTitle VARCHAR(255), MetaDescription VARCHAR(255), PageURL VARCHAR(255),
  Position INT NOT NULL DEFAULT 0, Active BOOL NOT NULL DEFAULT 1);

-- One row per product (IdProductAttribute 0) and per combination of it.
CREATE TABLE product (id BIGINT NOT NULL, IdProductAttribute BIGINT NOT NULL DEFAULT 0, Name VARCHAR(255),
  CombinationName VARCHAR(255), Reference VARCHAR(64), Ean13 VARCHAR(13), CategoryID BIGINT NOT NULL DEFAULT 0,
  Price DECIMAL(12,2) NOT NULL DEFAULT 0, PRIMARY KEY (id, IdProductAttribute));

-- A product's images have ProductAttributeId 0; a combination's own carry its id.
CREATE TABLE image (id BIGINT PRIMARY KEY, ProductId BIGINT NOT NULL, ProductAttributeId BIGINT NOT NULL DEFAULT 0);

-- SerializedObject is StockItem's JSON: locations, units on the way, comment, supplier links.
CREATE TABLE stock (id BIGINT PRIMARY KEY AUTO_INCREMENT, ProductId BIGINT NOT NULL, ProductAttributeId BIGINT NOT NULL DEFAULT 0,
  Quantity INT NOT NULL DEFAULT 0, ReservedQuantity INT NOT NULL DEFAULT 0, Cost_Price DECIMAL(12,2) NOT NULL DEFAULT 0,
  MinimumQuantityRed INT NOT NULL DEFAULT 0, ProductActive BOOL NOT NULL DEFAULT 1, SerializedObject TEXT NOT NULL DEFAULT '');

CREATE TABLE tag (Id BIGINT PRIMARY KEY AUTO_INCREMENT, Name VARCHAR(255) NOT NULL, IdLang INT NOT NULL DEFAULT 1);

CREATE TABLE product_tag (IdProduct BIGINT NOT NULL, IdTag BIGINT NOT NULL, PRIMARY KEY (IdProduct, IdTag));

-- Status id 2 is waiting, 4 closed.
CREATE TABLE orders (id BIGINT PRIMARY KEY AUTO_INCREMENT, Reference VARCHAR(64), CustomerId BIGINT, Customer VARCHAR(255),
  Customer_Email VARCHAR(255), Country VARCHAR(64), CountryIsoCode VARCHAR(3), Note TEXT,
  TotalDiscount DECIMAL(12,2) NOT NULL DEFAULT 0, TotalDiscountPercent DECIMAL(12,2) NOT NULL DEFAULT 0,
  TotalPaid DECIMAL(12,2) NOT NULL DEFAULT 0, TotalPaid_NoTax DECIMAL(12,2) NOT NULL DEFAULT 0,
  TotalCost DECIMAL(12,2) NOT NULL DEFAULT 0, TotalShipping DECIMAL(12,2) NOT NULL DEFAULT 0,
  OrderWeight DECIMAL(12,3) NOT NULL DEFAULT 0, shippingID BIGINT, shippingReferenceID BIGINT,
  Invoice_Date DATETIME NOT NULL, DeliveryDate DATETIME, TrackingNo VARCHAR(64), orderStatus VARCHAR(64),
  orderStatusID BIGINT NOT NULL DEFAULT 0, ServicePoint VARCHAR(255), VcData TEXT,
  IsRedOrder INT NOT NULL DEFAULT 0, Message TEXT);

-- Kind is 'invoice' or 'delivery'.
CREATE TABLE address (id INT PRIMARY KEY AUTO_INCREMENT, OrderId BIGINT NOT NULL, Kind VARCHAR(10) NOT NULL,
  Alias VARCHAR(64), Address1 VARCHAR(255), Address2 VARCHAR(255), ZipCode VARCHAR(16), City VARCHAR(64),
  Country VARCHAR(64), CountryCode VARCHAR(3), Phone VARCHAR(32), Company VARCHAR(255));

CREATE TABLE order_detail (id BIGINT PRIMARY KEY AUTO_INCREMENT, OrderID BIGINT NOT NULL, CategoryID BIGINT,
  ProductID BIGINT NOT NULL, CombinationID BIGINT NOT NULL DEFAULT 0, Description VARCHAR(255), EanCode VARCHAR(13),
  AdditionalEAN VARCHAR(13), Reference VARCHAR(64), Quantity DECIMAL(12,2) NOT NULL DEFAULT 0,
  TotalPaid DECIMAL(12,2) NOT NULL DEFAULT 0, TotalPaid_NoTAX DECIMAL(12,2) NOT NULL DEFAULT 0,
  UnitPrice DECIMAL(12,2) NOT NULL DEFAULT 0, LineDiscount DECIMAL(12,2) NOT NULL DEFAULT 0,
  LineCost DECIMAL(12,2) NOT NULL DEFAULT 0);

-- JSON text under a name: 'Emails' (the e-mail accounts) and 'Pakking' (the packing amounts).
CREATE TABLE settings (Name VARCHAR(64) PRIMARY KEY, Value TEXT NOT NULL);

-- status: 0 Waiting, 1 Received.
CREATE TABLE purchase_order (Id INT PRIMARY KEY AUTO_INCREMENT, OrderId VARCHAR(64), SupplierID INT NOT NULL,
  OrderDate DATETIME NOT NULL, RecievedDate DATETIME, subtotal DECIMAL(12,2) NOT NULL DEFAULT 0,
  freight DECIMAL(12,2) NOT NULL DEFAULT 0, tax DECIMAL(12,2) NOT NULL DEFAULT 0, Total DECIMAL(12,2) NOT NULL DEFAULT 0,
  InvoiceNo VARCHAR(64), status INT NOT NULL DEFAULT 0);

CREATE TABLE purchase_order_detail (Id INT PRIMARY KEY AUTO_INCREMENT, PO_ID INT NOT NULL, ProductId BIGINT NOT NULL,
  ProductAttributeId BIGINT NOT NULL DEFAULT 0, Quantity INT NOT NULL DEFAULT 0, QuantityRecieved INT NOT NULL DEFAULT 0,
  CostPrice DECIMAL(12,2) NOT NULL DEFAULT 0);

CREATE TABLE contact (ID BIGINT PRIMARY KEY AUTO_INCREMENT, SocialTitle VARCHAR(16), Email VARCHAR(255), Name VARCHAR(255),
  LastName VARCHAR(255), GroupName VARCHAR(64), GroupID BIGINT NOT NULL DEFAULT 0,
  NewsletterSubscribed BOOL NOT NULL DEFAULT 0, isGuestUser BOOL NOT NULL DEFAULT 0, Active BOOL NOT NULL DEFAULT 1,
  DateAdded DATETIME NOT NULL);

-- Password: MD5 of the password, hex.
CREATE TABLE employee (IdEmployee BIGINT PRIMARY KEY AUTO_INCREMENT, IdProfile BIGINT NOT NULL DEFAULT 0,
  UserProfile VARCHAR(64), LastName VARCHAR(255), FirstName VARCHAR(255), Email VARCHAR(255), Password CHAR(32),
  Active BOOL NOT NULL DEFAULT 1);
