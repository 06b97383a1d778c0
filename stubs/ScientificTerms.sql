-- Stand-in for the scientific-terms database, another program's database that the maintenance
-- control reads: its terminologies and terms, with sample content.
CREATE TABLE Terminology (
    TerminologyID integer PRIMARY KEY,
    DisplayText varchar(255) NOT NULL
);

CREATE TABLE Term (
    TermID integer PRIMARY KEY,
    TerminologyID integer NOT NULL REFERENCES Terminology,
    BroaderTermID integer REFERENCES Term,
    DisplayText varchar(255) NOT NULL,
    LanguageCode varchar(10) NOT NULL
);

INSERT INTO Terminology VALUES (1, 'Soil types'), (2, 'Vegetation units');

INSERT INTO Term VALUES
    (1, 1, NULL, 'Soil', 'en'),
    (2, 1, 1, 'Mineral soil', 'en'),
    (3, 1, 2, 'Sand', 'en'),
    (4, 1, 2, 'Loam', 'en'),
    (5, 1, 1, 'Organic soil', 'en'),
    (6, 1, 5, 'Peat', 'en'),
    (11, 1, NULL, 'Boden', 'de'),
    (12, 1, 11, 'Mineralboden', 'de'),
    (13, 1, 12, 'Sand', 'de'),
    (14, 1, 12, 'Lehm', 'de'),
    (21, 2, NULL, 'Vegetation', 'en'),
    (22, 2, 21, 'Grassland', 'en'),
    (23, 2, 22, 'Meadow', 'en'),
    (24, 2, 22, 'Pasture', 'en'),
    (25, 2, 21, 'Forest', 'en'),
    (26, 2, 25, 'Beech forest', 'en'),
    (31, 2, NULL, 'Vegetation', 'de'),
    (32, 2, 31, 'Grünland', 'de'),
    (33, 2, 32, 'Wiese', 'de'),
    (34, 2, 31, 'Wald', 'de');
