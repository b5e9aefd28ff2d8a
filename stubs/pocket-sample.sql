-- A few rows for the stand-in pocket database (pocket-schema.sql): persons, stock, documents of
-- every kind the reports show, and their inventory lines.
insert into persons values (1, 'Ali'), (2, 'Reza');
insert into inventory values (1, 'Pen', 10, 'pcs', 'box', 12, 100, 150), (2, 'Book', 5, 'pcs', '', 1, 250, 300);
insert into payments values
 (1, 1, null, 1, '1405/02/01', '101', '1405/02/01', 300, 'sale', '', '', '100000'),
 (2, 2, null, 2, '1405/03/01', '7', '1405/03/01', -1000, 'buy', '', '', '100000'),
 (3, 1, null, 5, '1405/04/01', '55', '1405/04/01', -400, 'Melli', '123', 'cheque', '100000'),
 (4, 2, null, 6, '1405/04/02', '56', '1405/04/02', 200, 'Saderat', '9', 'cheque', '100000'),
 (5, null, null, 11, '1405/05/01', '', '1405/05/01', -50, 'rent', 'May', '', '100000'),
 (6, null, null, 12, '1405/05/02', '', '1405/05/02', 80, 'interest', '', '', '100000'),
 (7, 1, null, 1, '1404/12/20', '99', '1404/12/20', 100, 'old sale', '', '', '100000'),
 (8, 1, null, 17, '1405/02/05', '102', '1405/02/05', -150, 'return', '', '', '100000'),
 (9, 1, null, 7, '1405/06/01', '12', '1405/06/01', -70, 'Mellat', '1', 'transfer', '100000'),
 (10, 2, null, 8, '1405/06/02', '13', '1405/06/02', 90, 'Mellat', '2', 'transfer', '100000');
insert into invenTran values (1, 1, 1, -2, 150, 100, 'pcs'), (2, 2, 2, 4, 250, 250, 'pcs'), (3, 8, 1, 1, 150, 100, 'pcs'),
 (4, 7, 2, -1, 100, 80, 'pcs');
