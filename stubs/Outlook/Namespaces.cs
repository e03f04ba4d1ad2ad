// Stand-in for Outlook interop and Redemption (no COM here): the members the project calls.
