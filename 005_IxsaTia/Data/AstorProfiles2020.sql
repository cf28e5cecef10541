-- The profile database that ProfileManager reads: profile classes, the standards of each class,
-- and for each standard a table of its sections (StandardName the label the dialog shows, SectionName the key).
CREATE TABLE ProfileSubtypes (SubTypeName VARCHAR(64) PRIMARY KEY, EnglishInternational VARCHAR(255), Description VARCHAR(255));
INSERT INTO ProfileSubtypes VALUES ('IBeam', 'I-beams', 'Poutrelles I');
INSERT INTO ProfileSubtypes VALUES ('Channel', NULL, 'Channels');
INSERT INTO ProfileSubtypes VALUES ('Angle', 'Angles', 'Cornieres');

CREATE TABLE ProfileMasterTable (TypeNameText VARCHAR(64) PRIMARY KEY, EnglishInternational VARCHAR(255), RunName VARCHAR(255), SubTypeName VARCHAR(64), TableName VARCHAR(64));
INSERT INTO ProfileMasterTable VALUES ('IPE', 'IPE', 'IPE', 'IBeam', 'IPE_Sections');
INSERT INTO ProfileMasterTable VALUES ('HEA', 'HE A', 'HEA', 'IBeam', 'HEA_Sections');
INSERT INTO ProfileMasterTable VALUES ('UPN', NULL, 'UPN channels', 'Channel', 'UPN_Sections');
INSERT INTO ProfileMasterTable VALUES ('LEQ', 'Equal angles', 'L', 'Angle', 'LEQ_Sections');

CREATE TABLE IPE_Sections (StandardName VARCHAR(64), SectionName VARCHAR(64));
INSERT INTO IPE_Sections VALUES ('IPE 80 (80x46)', 'IPE 80'), ('IPE 100 (100x55)', 'IPE 100'), ('IPE 200 (200x100)', 'IPE 200');
CREATE TABLE HEA_Sections (StandardName VARCHAR(64), SectionName VARCHAR(64));
INSERT INTO HEA_Sections VALUES ('HE 100 A', 'HEA 100'), ('HE 120 A', 'HEA 120');
CREATE TABLE UPN_Sections (StandardName VARCHAR(64), SectionName VARCHAR(64));
INSERT INTO UPN_Sections VALUES ('U 80', 'UPN 80'), ('U 100', 'UPN 100');
CREATE TABLE LEQ_Sections (StandardName VARCHAR(64), SectionName VARCHAR(64));
INSERT INTO LEQ_Sections VALUES ('L 50x50x5', 'L 50x5'), ('L 100x100x10', 'L 100x10');
