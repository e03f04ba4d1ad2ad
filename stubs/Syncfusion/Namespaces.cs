// Stand-in for Syncfusion PDF and WinForms (not to be used): the members the project calls.
