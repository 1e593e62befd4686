// Stand-in for the outside diagram library's script, written from the project's calls: a key pressed
// while a diagram has the focus does not do its browser default (Ctrl+A selecting the page's text, an
// arrow scrolling) when the diagram handles it itself, that is when its gesture is in its data-keys.
export function beforeStart() {
    document.addEventListener('keydown', e => {
        const diagram = e.target;
        if (!diagram.classList || !diagram.classList.contains('e-diagram')) return;
        const gesture = (e.ctrlKey ? 'ctrl+' : '') + (e.altKey ? 'alt+' : '') + (e.shiftKey ? 'shift+' : '') + e.key.toLowerCase();
        if (diagram.dataset.keys.split(' ').includes(gesture)) e.preventDefault();
    });
}
