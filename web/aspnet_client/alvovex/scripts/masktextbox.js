// Client side of AlvoVex.Web.UI.MaskedTextBox: the handlers its markup calls.
// Mask places: '#' and 'C' take a digit, '_' a letter, 'X' a letter or digit; any other
// character is a literal of the mask. With ShowMask the free places show as '_'.

// ShowMask on: a key fills the next free place when it fits there.
function li_dovisiblemasktextbox(box, e, mask)
{
	var code = e.which || e.keyCode;
	if (code < 32 || e.ctrlKey || e.altKey)
		return true;
	var c = String.fromCharCode(code);
	var value = box.value + mask.replace(/[#CX_]/g, "_").substring(box.value.length);
	for (var i = 0; i < mask.length; i++)
	{
		var m = mask.charAt(i);
		if ("#CX_".indexOf(m) >= 0 && value.charAt(i) == "_")
		{
			var fits = (m == "#" || m == "C") ? /[0-9]/.test(c) : (m == "_" ? /[A-Za-z]/.test(c) : /[A-Za-z0-9]/.test(c));
			if (fits)
				box.value = value.substring(0, i) + c + value.substring(i + 1);
			break;
		}
	}
	e.preventDefault();
	return false;
}

// The box shows the whole mask, its free places as '_'.
function li_masktextboxfocus(box, mask)
{
	box.value = box.value + mask.replace(/[#CX_]/g, "_").substring(box.value.length);
}

// On leaving the box, the empty places after the last one typed are dropped ("10________"
// gives "10"); a box with no place typed is emptied.
function li_masktextboxblur(box, mask)
{
	var value = box.value;
	var end = value.length;
	while (end > 0 && (value.charAt(end - 1) == "_" || "#CX_".indexOf(mask.charAt(end - 1)) < 0))
		end--;
	box.value = value.substring(0, end);
}

// Backspace and Delete free the last filled place.
function li_masktextboxkeydown(box, e, mask)
{
	var code = e.which || e.keyCode;
	if (code != 8 && code != 46)
		return true;
	var value = box.value;
	for (var i = Math.min(value.length, mask.length) - 1; i >= 0; i--)
	{
		if ("#CX_".indexOf(mask.charAt(i)) >= 0 && value.charAt(i) != "_")
		{
			box.value = value.substring(0, i) + "_" + value.substring(i + 1);
			break;
		}
	}
	e.preventDefault();
	return false;
}

// ShowMask off: the literals of the mask are written as the typing reaches them.
function li_domasktextbox(box, e, mask)
{
	var code = e.which || e.keyCode;
	if (code < 32 || e.ctrlKey || e.altKey)
		return true;
	var c = String.fromCharCode(code);
	var value = box.value;
	while (value.length < mask.length && "#CX_".indexOf(mask.charAt(value.length)) < 0)
		value += mask.charAt(value.length);
	var m = mask.charAt(value.length);
	if (value.length < mask.length && ((m == "#" || m == "C") ? /[0-9]/.test(c) : (m == "_" ? /[A-Za-z]/.test(c) : /[A-Za-z0-9]/.test(c))))
		value += c;
	box.value = value;
	e.preventDefault();
	return false;
}

// On leaving the box, a value that does not fill the whole mask is refused.
function li_checkValue(box, mask)
{
	if (box.value != "" && box.value.length != mask.length)
	{
		alert("Valor incompleto: " + mask);
		box.value = "";
	}
}
