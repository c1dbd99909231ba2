// Client side of AlvoVex.Web.UI.ImageBox: shows the picture chosen in the file input before
// it is sent, when its extension is one of accept (for example ".jpeg, .jpg").
function preview(fileId, previewId, imageId, accept)
{
	var file = document.getElementById(fileId);
	var image = document.getElementById(imageId);
	var dot = file.value.lastIndexOf(".");
	var extension = dot < 0 ? "" : file.value.substring(dot).toLowerCase();
	if (extension == "" || accept.split(/\s*,\s*/).indexOf(extension) < 0)
	{
		alert("Tipo de imagem não aceito. Use: " + accept);
		file.value = "";
		return;
	}
	if (file.files && file.files.length > 0 && window.URL)
		image.src = URL.createObjectURL(file.files[0]);
	document.getElementById(previewId).removeAttribute("href");
}
