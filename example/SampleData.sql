-- Sample rows for the example and the tests, on the tables of src/LookUpSchema.sql
INSERT INTO AMC VALUES (1, 'Alpha AMC'), (2, 'Beta AMC'), (3, NULL);
INSERT INTO FundClass VALUES (1, 'Equity Large Cap', 'Equity', 'Large Cap'), (2, 'Debt Liquid', 'Debt', 'Liquid');
INSERT INTO Fund VALUES (1, 1, 'Alpha Growth', 'Alpha Growth Fund', 'Open Ended', 1), (2, 1, 'Alpha Liquid', 'Alpha Liquid Fund', 'Open Ended', 2),
    (3, 2, 'Beta Bluechip', 'Beta Bluechip Fund', 'Close Ended', 1), (4, 2, 'O''Neil Value', 'O''Neil Value Fund', 'Open Ended', 1);
INSERT INTO InvestorGroup VALUES (1, 'G001', 'Sharma Family', 'Sharma'), (2, 'G002', 'Mehta Holdings', 'Mehta');
INSERT INTO Folio VALUES (1, 'F-1001', 1, 1), (2, 'F-1002', 1, 2), (3, 'F-2001', 2, 1);
INSERT INTO FolioFund VALUES (1, 1), (1, 2), (2, 1), (3, 3);
INSERT INTO Distributor VALUES (1, 'Prime Distributors', 'ARN-101'), (2, 'Vista Advisors', 'ARN-202');
INSERT INTO SalesChannel VALUES (1, 'Direct', 'DIR'), (2, 'Bank', 'BNK');
INSERT INTO PrincipalBroker VALUES (1, 'Capital Brokers'), (2, 'Summit Brokers');
INSERT INTO Registrar VALUES (1, 'First Registry');
INSERT INTO Branch VALUES (1, 'Mumbai', 1, NULL, NULL), (2, 'Pune', 1, NULL, NULL), (3, 'Delhi', NULL, 1, NULL), (4, 'Chennai', NULL, NULL, 1);
INSERT INTO IncentiveScheme VALUES (1, 'Festive Drive', '2026-04-01T10:30:00', '2026-06-30T18:00:00'), (2, 'Year End Push', '2027-01-01T00:00:00', '2027-03-31T00:00:00');
INSERT INTO REIncentivesPayableScheme VALUES (1, 'RE Q1 Payout', '2026-04-01T09:00:00', '2026-06-30T00:00:00');
INSERT INTO MagicPlan VALUES (1, 'Magic SIP'), (2, 'Magic STP');
INSERT INTO Insurer VALUES (1, 'LifeOne', 'LifeOne Insurance', 'www.lifeone.example'), (2, 'SafeGen', 'SafeGen General Insurance', 'www.safegen.example'),
    (3, 'LifeTwo', 'LifeTwo Insurance', 'www.lifetwo.example');
