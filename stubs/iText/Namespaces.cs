// Stand-in for iText 7 form filling (not served): the members the project calls.
