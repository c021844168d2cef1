// Stand-in for DOTween.
