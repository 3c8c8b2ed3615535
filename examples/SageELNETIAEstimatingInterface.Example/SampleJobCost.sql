-- Sample rows for the example's company (after JobCost.sql): job 10-001 (typed 10001) for Sample.pee, its cost
-- codes 03-100 and 01-500, the standard cost codes the rest of the estimate takes, the standard categories 1..5;
-- the descriptions of the cost code (18) and category (12) markers of the import screens.
INSERT INTO FORMATS VALUES (16, '##-###'), (18, '##-###'), (12, '##');
INSERT INTO DESCRIPTIONS VALUES ('18I', 'Cost Code'), ('18L', 'cost code'), ('18LP', 'cost codes'), ('18LF', 'Cost Code'),
  ('12I', 'Category'), ('12L', 'category'), ('12LP', 'categories'), ('12LF', 'Category');
INSERT INTO JCM_MASTER_JC_COST_CONTROLS VALUES (1);
INSERT INTO JCM_MASTER_JOB VALUES ('10-001', 'Sample Office', '1', '100 Main Street', '', 'Springfield', 'OR', '97477',
  12000, 'SF');
INSERT INTO JCM_MASTER_EXTRA VALUES ('10-001', 'North', 'North wing', 1), ('10-001', 'South', 'South wing', 1);
INSERT INTO JCM_MASTER_COST_CODE VALUES
  ('10-001', '', '03-100', 'Footings', 0, 0, '5100', '', '', 'CY', 0, 0, '', 1),
  ('10-001', '', '01-500', 'Bonds', 0, 0, '5000', '', '', 'LS', 0, 0, '', 1);
INSERT INTO JCM_MASTER_CATEGORY VALUES
  ('10-001', '', '03-100', '1', 'Labor', 1, '5110', 'HR', '', 1),
  ('10-001', '', '03-100', '2', 'Material', 2, '5120', 'CY', '', 1),
  ('10-001', '', '01-500', '5', 'Other', 5, '5050', 'LS', '', 1);
INSERT INTO JCM_MASTER_STANDARD_COST_CODE (SPHASE, SPDESC, SPGPHAS, SPCTYPE, SPCACCA, SPCACCB, SPCACCC, SPOVRHT, SPUDESC,
  SPCUDSC, SPSNDBL, SPUEWSL, SPTAXEX, SPCAT1, SPUD1, SPCAT2, SPUD2, SPCAT3, SPUD3, SPCAT4, SPUD4, SPCAT5, SPUD5) VALUES
  ('03-100', 'Footings', 0, 0, '5100', '5100', '5100', '', '', 'CY', 0, 0, '', '1', 'HR', '2', 'CY', '', '', '', '', '', ''),
  ('03-200', 'Reinforcing', 0, 0, '5200', '5200', '5200', '', '', 'TN', 0, 0, '', '', '', '', '', '3', 'TN', '', '', '', ''),
  ('03-210', 'Rebar equipment', 0, 0, '5210', '5210', '5210', '', '', 'DAY', 0, 0, '', '', '', '', '', '', '', '4', 'DAY', '', ''),
  ('01-500', 'Bonds', 0, 0, '5000', '5000', '5000', '', '', 'LS', 0, 0, '', '', '', '', '', '', '', '', '', '5', 'LS'),
  ('01-700', 'Cleanup', 0, 0, '5070', '5070', '5070', '', '', 'LS', 0, 0, '', '', '', '', '', '', '', '', '', '5', 'LS');
INSERT INTO JCM_MASTER_STANDARD_CATEGORY VALUES ('1', 'Labor', 1, '5010', '5010', '5010', 'HR', ''),
  ('2', 'Material', 2, '5020', '5020', '5020', '', ''), ('3', 'Subcontract', 3, '5030', '5030', '5030', '', ''),
  ('4', 'Equipment', 4, '5040', '5040', '5040', '', ''), ('5', 'Other', 5, '5050', '5050', '5050', 'LS', '');
