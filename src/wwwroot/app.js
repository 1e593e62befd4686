// Scripts the pages call.

// Scrolls the element with the given id to the given left and top.
function onChangeScrollValues(id, left, top) {
    var element = document.getElementById(id);
    element.scrollLeft = left;
    element.scrollTop = top;
}

// Downloads the drawing of the element with the given id as an SVG file of the given name.
function exportSvg(id, fileName) {
    var svg = document.getElementById(id).querySelector('svg');
    var link = document.createElement('a');
    link.href = URL.createObjectURL(new Blob([new XMLSerializer().serializeToString(svg)], { type: 'image/svg+xml' }));
    link.download = fileName;
    link.click();
    setTimeout(function () { URL.revokeObjectURL(link.href); });
}
