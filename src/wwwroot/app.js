// Scripts the pages call.

// Scrolls the element with the given id to the given left and top.
function onChangeScrollValues(id, left, top) {
    var element = document.getElementById(id);
    element.scrollLeft = left;
    element.scrollTop = top;
}
