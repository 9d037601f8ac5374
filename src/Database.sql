CREATE TABLE Images (Path VARCHAR(255) PRIMARY KEY, Comments MEMO, RulerScale DOUBLE);
CREATE VIEW ImagesView AS SELECT Path, Comments, RulerScale FROM Images;
CREATE VIEW ImageData AS SELECT Path AS IptcPath, Comments, RulerScale AS Ruler FROM Images;
