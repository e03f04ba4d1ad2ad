// Stand-in for DevExpress (not served): reports, printing, PDF, editors, grid, bars, spreadsheet; the members the project calls.
