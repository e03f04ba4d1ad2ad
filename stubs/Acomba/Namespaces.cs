// Stand-in for the Acomba accounting SDK (WELMEVEX.*): an in-memory store on this machine.
