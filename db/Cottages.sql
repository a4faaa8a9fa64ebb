-- The Cottages database: its two tables and a few rows. T-SQL that SQLite runs too.
CREATE TABLE Rooms (
	Room nvarchar(10) NOT NULL PRIMARY KEY,
	BedCode nvarchar(50) NULL,
	Jacuzzi bit NOT NULL,
	[Private Access] bit NOT NULL,
	Fireplace bit NOT NULL
);

CREATE TABLE Reservations (
	Guest nvarchar(50) NOT NULL,
	Room nvarchar(50) NULL,
	Arrival datetime NOT NULL,
	Departure datetime NULL,
	CreditCardNumber nvarchar(50) NULL,
	Card nvarchar(50) NULL,
	PRIMARY KEY (Arrival, Guest)
);

INSERT INTO Rooms (Room, BedCode, Jacuzzi, [Private Access], Fireplace) VALUES ('Lakeview', 'K', 1, 1, 1);
INSERT INTO Rooms (Room, BedCode, Jacuzzi, [Private Access], Fireplace) VALUES ('Elk''s Rest', 'Q', 0, 1, 1);
INSERT INTO Rooms (Room, BedCode, Jacuzzi, [Private Access], Fireplace) VALUES ('Pine Loft', 'D', 0, 0, 1);
INSERT INTO Rooms (Room, BedCode, Jacuzzi, [Private Access], Fireplace) VALUES ('Birch', NULL, 0, 0, 0);

INSERT INTO Reservations (Guest, Room, Arrival, Departure, CreditCardNumber, Card) VALUES ('Ada Moreno', 'Lakeview', '2026-06-05T00:00:00', '2026-06-09T00:00:00', '4111111111111111', 'Visa');
INSERT INTO Reservations (Guest, Room, Arrival, Departure, CreditCardNumber, Card) VALUES ('Ben Okafor', 'Lakeview', '2026-07-01T00:00:00', '2026-07-04T00:00:00', '5500000000000004', 'MasterCard');
INSERT INTO Reservations (Guest, Room, Arrival, Departure, CreditCardNumber, Card) VALUES ('Chloe Dubois', 'Elk''s Rest', '2026-06-12T00:00:00', '2026-06-15T00:00:00', '340000000000009', 'Amex');
INSERT INTO Reservations (Guest, Room, Arrival, Departure, CreditCardNumber, Card) VALUES ('Dev Patel', 'Pine Loft', '2026-08-20T00:00:00', '2026-08-27T00:00:00', '4012888888881881', 'Visa');
INSERT INTO Reservations (Guest, Room, Arrival, Departure, CreditCardNumber, Card) VALUES ('Eva Lindqvist', 'Elk''s Rest', '2026-09-03T00:00:00', NULL, NULL, NULL);
