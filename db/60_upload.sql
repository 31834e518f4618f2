-- Columns the upload of changed sales orders (CQBHandler.transactions_upload.cs) compares and the desktop's close of sales orders
-- (w_open_transactions, d_sales_orders) writes: the EditSequence the handheld or desktop took its copy at, and the
-- location that changed the order last (-1 while the desktop's close is being uploaded).
ALTER TABLE "SalesOrder" ADD COLUMN IF NOT EXISTS "EditSequenceOnHandheld" varchar(255),
  ADD COLUMN IF NOT EXISTS "LastModifiedLocationID" int;
