// Enables the input with the given id while the checkbox is ticked, and disables it otherwise.
function toogleEnabled(checkbox, id) {
  document.getElementById(id).disabled = !checkbox.checked;
}
