// Stand-in for the Acomba accounting SDK (WELMEVEX.*): see AcombaX.cs (books kept in a JSON file on this machine).
