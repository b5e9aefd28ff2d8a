-- Stand-in for the database that the Pocket Accounting handheld program writes (that program is
-- not rebuilt): just the tables, columns and views that PocketAccountingComplement reads.
-- Money and count columns are REAL, ids and kinds INTEGER, dates text yyyy/mm/dd.
create table persons (_id integer primary key, fullName text);

-- The column order is the one AccDoc(DataRow) reads by index.
create table payments (_id integer primary key, personId integer, invoiceId integer, docKind integer,
    inDate text, docNum text, docDate text, docAmount real, docDesc text, docDesc2 text,
    docDesc3 text, inTime text);

create table inventory (_id integer primary key, articleName text, theCount real, theUnit1 text,
    theUnit2 text, unitMulti real, priceBuy real, priceSell real);

-- One inventory line of a payment (docId): price is the line's price, price1 the buying price.
create table invenTran (_id integer primary key, docId integer, articleId integer, theCount real,
    price real, price1 real, theUnit text);

create view vInvenTran as select a.*, b.articleName from invenTran a inner join inventory b on b._id = a.articleId;

create view vPayments as select * from payments;
