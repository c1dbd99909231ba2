// Client side of AlvoVex.Web.UI.FileBoxValidator: its evaluation function hands the chosen
// file name to the page's client validation function (IsValid_ and the validator's id, written by the validator).
function ValidateFileBox(val)
{
	var box = document.getElementById(val.controltovalidate || val.getAttribute("controltovalidate"));
	if (box == null || box.value == "")
		return true;
	var args = { Value: box.value, IsValid: true };
	window[val.clientvalidationfunction || val.getAttribute("clientvalidationfunction")](val, args);
	return args.IsValid;
}
