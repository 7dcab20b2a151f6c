// 把文件框选中的文件交给 Handler/Upload.ashx，返回的 imgurl 填入名为 target 的字段（有预览图时一并显示）
var uploadUrl = document.currentScript.src.replace(/Manage\/upload\.js.*$/, "Handler/Upload.ashx");
function upload(file, target) {
    var data = new FormData();
    data.append("UploadFile", file.files[0]);
    var xhr = new XMLHttpRequest();
    xhr.open("POST", uploadUrl);
    xhr.onload = function () {
        var result = JSON.parse(xhr.responseText);
        if (!result.status) return alert("上传失败");
        document.getElementsByName(target)[0].value = result.imgurl;
        var preview = document.getElementById(target + "Preview");
        if (preview) preview.src = result.imgurl;
    };
    xhr.send(data);
}
