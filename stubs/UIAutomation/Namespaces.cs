// Stand-in for UI Automation (Mono has none): the members the project calls.
