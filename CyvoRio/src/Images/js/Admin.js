// Client functions of the admin pages, called from the handlers their code writes into the markup.

// Enables the input with the given id while the checkbox is ticked, and disables it otherwise.
function toogleEnabled(checkbox, id) {
  document.getElementById(id).disabled = !checkbox.checked;
}

// Fills the URL box toID from the name in fromID: lower case, words joined by '-', and only
// letters, digits, '-' and '_' kept.
function makeUrlFromTo(fromID, toID) {
  document.getElementById(toID).value = document.getElementById(fromID).value.toLowerCase()
    .replace(/[^a-z0-9_\- ]/g, '').replace(/^\s+|\s+$/g, '').replace(/\s+/g, '-');
}

// The name or URL changed: the URL check state in hiddenID becomes value, the check button shows
// its verify icon again and the result of the last check is cleared.
function SetValueURL(hiddenID, value, buttonID, iconUrl, resultID) {
  document.getElementById(hiddenID).value = value;
  document.getElementById(buttonID).src = iconUrl;
  document.getElementById(resultID).innerHTML = '';
}

// The URL changed: every URL check state of the page (the hidden UrlOK fields) goes back to 0.
function resetCheckStatus() {
  var inputs = document.getElementsByTagName('input');
  for (var i = 0; i < inputs.length; i++) {
    if (/UrlOK$/.test(inputs[i].id)) inputs[i].value = '0';
  }
}
