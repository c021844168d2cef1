// Stand-in for Spine.
