-- Sample data of the program's database, for trying the program and for the tests. Loading it again
-- restores it.
TRUNCATE SiteProperty, Specimen, Property, Project;

INSERT INTO Project VALUES (1, 'Alpine meadows'), (2, 'River banks');

INSERT INTO Specimen VALUES
    (1, 'AM-001', 1), (2, 'AM-002', 1), (3, 'AM-003', 1), (4, 'AM-004', 1), (5, 'AM-005', 1),
    (6, 'RB-001', 2), (7, 'RB-002', 2), (8, 'RB-003', 2);

INSERT INTO Property VALUES (1, 'Soil type'), (2, 'Vegetation');

INSERT INTO SiteProperty VALUES
    -- unlinked: some stand word for word in a terminology, some don't
    (1, 1, 'Sand', NULL, NULL),
    (2, 1, 'Sand', NULL, NULL),
    (3, 1, 'Loam', NULL, NULL),
    (4, 1, 'sand', NULL, NULL),
    (5, 1, 'Sandy loam', NULL, NULL),
    (1, 2, 'Meadow', NULL, NULL),
    (2, 2, 'Wiese', NULL, NULL),
    (3, 2, 'Meadow ', NULL, NULL),
    (6, 1, 'Peat', NULL, NULL),
    (7, 1, 'Lehm', NULL, NULL),
    -- linked: up to date, or with an outdated text or hierarchy
    (4, 2, 'Forest', 'http://localhost/DiversityScientificTerms/25', 'Vegetation | Forest'),
    (5, 2, 'Grasland', 'http://localhost/DiversityScientificTerms/22', 'Vegetation | Grassland'),
    (6, 2, 'Beech wood', 'http://localhost/DiversityScientificTerms/26', 'Vegetation | Forest | Beech forest'),
    (7, 2, 'Meadow', 'http://localhost/DiversityScientificTerms/23', 'Vegetation | Meadow'),
    (8, 2, 'Pasture', 'http://localhost/DiversityScientificTerms/24', 'Vegetation | Grassland | Pasture'),
    (8, 1, 'Sand', 'http://localhost/DiversityScientificTerms/3', 'Soil | Mineral soil | Sand');
