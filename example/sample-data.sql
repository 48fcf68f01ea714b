-- A few rows for the example, loaded after schema.sql; the orders' carriers (5, 6) are among the
-- shop stand-in's.
INSERT INTO store (Id, Name, Url) VALUES (1, 'Nordic Webstore', 'http://localhost:8089');
INSERT INTO supplier (id, Name, DefaultShippingCost) VALUES (1, 'Efuma', 39);
INSERT INTO category (Id, Name) VALUES (3, 'Kopper');
INSERT INTO product (id, IdProductAttribute, Name, CombinationName, Reference, Ean13, CategoryID, Price) VALUES
  (10, 0, 'Kop', NULL, 'K10', '5701234000107', 3, 49), (10, 7, 'Kop', 'Rød', 'K10R', '5701234000114', 3, 59),
  (11, 0, 'Tallerken', NULL, 'T11', NULL, 3, 79);
INSERT INTO stock (ProductId, ProductAttributeId, Quantity, MinimumQuantityRed, SerializedObject) VALUES
  (10, 0, 12, 4, '{"Stock_location":"A1","Stock_location_Alternative":"L2","On_the_Way":0,"SupplierLink":"http://efuma.example/k10"}'),
  (10, 7, 3, 4, '{"Stock_location":"A2","Stock_location_Alternative":"","On_the_Way":20,"SupplierLink":"http://efuma.example/k10r"}'),
  (11, 0, 8, 2, '{"Stock_location":"B4","Stock_location_Alternative":"","On_the_Way":0,"SupplierLink":"http://other.example/t11"}');
INSERT INTO orders (id, Reference, Customer, Customer_Email, Invoice_Date, orderStatusID, orderStatus, TotalPaid, shippingReferenceID) VALUES
  (1, 'XKBKNABJK', 'Ann Hansen', 'ann@mail.example', NOW() - INTERVAL 3 DAY, 2, 'Waiting', 157, 5),
  (2, 'OHSATSERP', 'Bo Jensen', 'bo@mail.example', NOW() - INTERVAL 1 DAY, 2, 'Waiting', 79, 6);
INSERT INTO address (OrderId, Kind, Address1, ZipCode, City, Country, Phone) VALUES
  (1, 'invoice', 'Havnegade 1', '5000', 'Odense', 'Danmark', '11223344'), (1, 'delivery', 'Havnegade 1', '5000', 'Odense', 'Danmark', '11223344'),
  (2, 'invoice', 'Torvet 2', '8000', 'Aarhus', 'Danmark', '55667788'), (2, 'delivery', 'Torvet 2', '8000', 'Aarhus', 'Danmark', '55667788');
INSERT INTO order_detail (OrderID, ProductID, CombinationID, Description, Reference, Quantity) VALUES
  (1, 10, 0, 'Kop', 'K10', 2), (1, 10, 7, 'Kop - Rød', 'K10R', 1), (2, 11, 0, 'Tallerken', 'T11', 1);
INSERT INTO settings (Name, Value) VALUES
  ('Emails', '[{"Name":"Shop","Email":"shop@mail.example","Password":"smtp-secret","Host":"localhost","Default":true}]');
