-- The program's database: the version function the About dialog reads and the tables of the
-- site properties that the maintenance control synchronizes with a scientific-terms database.
CREATE SCHEMA dbo;

CREATE FUNCTION dbo.Version() RETURNS varchar AS $$ SELECT '01.00.00'::varchar $$ LANGUAGE sql;

CREATE TABLE Project (
    ProjectID integer PRIMARY KEY,
    Project varchar(255) NOT NULL
);

CREATE TABLE Specimen (
    SpecimenID integer PRIMARY KEY,
    AccessionNumber varchar(255),
    ProjectID integer NOT NULL REFERENCES Project
);

-- The kinds of site property.
CREATE TABLE Property (
    PropertyID integer PRIMARY KEY,
    DisplayText varchar(255) NOT NULL
);

-- A site property's value, its link to a term (NULL while unlinked) and the term's hierarchy as last copied.
CREATE TABLE SiteProperty (
    SpecimenID integer NOT NULL REFERENCES Specimen,
    PropertyID integer NOT NULL REFERENCES Property,
    DisplayText varchar(255) NOT NULL,
    PropertyURI varchar(500),
    PropertyHierarchyCache varchar(1000),
    PRIMARY KEY (SpecimenID, PropertyID)
);
