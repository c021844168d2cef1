// Stand-in for XLua.
