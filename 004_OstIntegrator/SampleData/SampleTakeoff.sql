-- Sample takeoff database (run by SQLite; column types are SQL Server's). Dimensions are in inches;
-- Quantity1..3 hold quantity types, QuantityTotal1..3 their amounts, UOM1..3 unit codes.
CREATE TABLE Settings (MeasureBase int);
CREATE TABLE AccessLevels (UID int PRIMARY KEY, Name nvarchar(50));
CREATE TABLE PayClasses (UID int PRIMARY KEY, Name nvarchar(50));
CREATE TABLE JobStatuses (UID int PRIMARY KEY, Name nvarchar(50));
CREATE TABLE BidProjects (UID int PRIMARY KEY, Name nvarchar(100));
CREATE TABLE Bids (UID int PRIMARY KEY, JobName nvarchar(100), GUID nvarchar(38), JobStatusUID int, BidProjectUID int);
CREATE TABLE CdnTypes (UID int PRIMARY KEY, Name nvarchar(50));
CREATE TABLE BidConditions (UID int PRIMARY KEY, BidUID int, RefNo int, CdnTypeUID int, GUID nvarchar(38),
  Name nvarchar(100), Type smallint, IsTemplate bit, Width float, Height float, Thickness float, Depth float,
  UOM1 int, UOM2 int, UOM3 int, Quantity1 int, Quantity2 int, Quantity3 int,
  QuantityTotal1 float, QuantityTotal2 float, QuantityTotal3 float);

INSERT INTO Settings VALUES (0);
INSERT INTO AccessLevels VALUES (1, 'Administrator'), (2, 'Estimator');
INSERT INTO PayClasses VALUES (1, 'Standard');
INSERT INTO JobStatuses VALUES (1, 'Bidding'), (2, 'Awarded'), (3, 'Lost');
INSERT INTO BidProjects VALUES (1, 'Commercial'), (2, 'Industrial');
INSERT INTO Bids VALUES
  (1, 'Office Building', '{6F1C2A10-3B4D-4E5F-8A9B-0C1D2E3F4A51}', 1, 1),
  (2, 'Warehouse', '{6F1C2A10-3B4D-4E5F-8A9B-0C1D2E3F4A52}', 2, 2);
INSERT INTO CdnTypes VALUES (1, 'Linear'), (2, 'Area'), (3, 'Count');
INSERT INTO BidConditions VALUES
  (10, 0, 0, 1, '{A0000000-0000-0000-0000-000000000010}', 'Standard Wall', 1, 1, 0, 96, 4.5, 0, 2, 5, 0, 1, 4, 0, 0, 0, 0),
  (11, 1, 1, 1, '{A0000000-0000-0000-0000-000000000011}', 'Interior Wall', 1, 0, 0, 108, 4.875, 0, 2, 5, 0, 1, 4, 0, 245.5, 4419, 0),
  (12, 1, 2, 2, '{A0000000-0000-0000-0000-000000000012}', 'Slab on Grade', 2, 0, 0, 0, 0, 4, 5, 9, 0, 11, 20, 0, 1200, 14.815, 0),
  (13, 1, 3, 3, '{A0000000-0000-0000-0000-000000000013}', 'Doors', 3, 0, 36, 84, 0, 0, 0, 0, 0, 23, 0, 0, 12, 0, 0),
  (21, 2, 1, 2, '{A0000000-0000-0000-0000-000000000021}', 'Roof Deck', 2, 0, 0, 0, 1.5, 0, 5, 0, 0, 11, 0, 0, 20000, 0, 0),
  (22, 2, 2, 1, '{A0000000-0000-0000-0000-000000000022}', 'Perimeter Footing', 1, 0, 24, 0, 0, 12, 2, 9, 0, 1, 21, 0, 600, 44.44, 0);
