// Stand-in for WebView2 (its browser runtime does not run under Mono): a plain control.
