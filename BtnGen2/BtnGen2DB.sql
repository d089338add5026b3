-- The button records. The start command creates the database file from this schema.
CREATE TABLE tblButtons (
	lRecID INTEGER PRIMARY KEY AUTOINCREMENT,
	vchButtonCaption VARCHAR(100),
	vchFileName VARCHAR(255),
	bMultiState BIT NOT NULL DEFAULT 0
);
