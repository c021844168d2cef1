// Stand-in for LoopScrollRect.
