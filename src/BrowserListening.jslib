// WebGL plug-in for BrowserListening: runs in the browser only. Sends the page's visibility
// ("hidden" or "visible") to the BrowserListening object whenever it changes.
mergeInto(LibraryManager.library, {
  BrowserMonitor: function () {
    document.addEventListener("visibilitychange", function () {
      SendMessage("BrowserListening", "onVisibilitychange", document.visibilityState);
    });
  }
});
