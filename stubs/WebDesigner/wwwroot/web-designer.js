// Stand-in for the ActiveReports Web Designer, the maker's JavaScript report designer, which cannot be had here.
// A plain designer over a document's text, written from the calls that designerWrapper.js makes.
const languages = {};
const english = { new: 'New', open: 'Open', save: 'Save', saveAs: 'Save As', preview: 'Preview', undo: 'Undo', redo: 'Redo', cut: 'Cut', copy: 'Copy', paste: 'Paste', delete: 'Delete' };
const reportType = { platform: 'rdlx', type: 'report', subType: 'cpl' };
const roots = {};

export const arWebDesigner = {
    addLanguage(lng, bundles) {
        for (const bundle of bundles) Object.assign(languages[lng] ??= {}, bundle.resources);
    },
    destroy(selector) {
        roots[selector]?.replaceChildren();
        delete roots[selector];
    },
    async create(selector, settings) {
        const root = roots[selector] = document.querySelector(selector);
        const handlers = settings.documents?.handlers ?? {};
        const server = settings.server ?? {};
        const locked = !!settings.lockLayout;
        const label = key => languages[settings.language]?.[key] ?? english[key];
        const button = key => `<button data-cmd="${key}">${label(key)}</button>`;
        const canPreview = settings.preview?.openViewer && settings.preview.canPreview !== false;
        root.innerHTML = `<div class="wd-appbar"${settings.appBar?.visible === false ? ' hidden' : ''}>${button('new')}`
            + (settings.documents?.fileView?.visible === false ? '' : button('open')) + button('save') + button('saveAs')
            + (canPreview ? button('preview') : '') + '</div>'
            + `<div class="wd-toolbar"${settings.toolBar?.visible === false ? ' hidden' : ''}>`
            + ['undo', 'redo', 'cut', 'copy', 'paste', 'delete'].map(button).join('') + '</div>'
            + '<select class="wd-fonts"></select><div class="wd-menu"></div><div class="wd-sidebar"></div><ul class="wd-reports"></ul>'
            + `<textarea class="wd-content"${locked ? ' readonly' : ''}></textarea>`
            + `<div class="wd-status"${settings.statusBar?.visible === false ? ' hidden' : ''}></div><ul class="wd-notifications"></ul>`;
        const part = name => root.querySelector('.wd-' + name);
        const text = part('content');
        for (const font of settings.fonts ?? []) {
            // A font header is shown as a line that cannot be picked.
            part('fonts').add(new Option(font.header ?? font, font.header ?? font, false, false));
            part('fonts').lastChild.disabled = font.header != null;
        }
        let doc, undo = [], redo = [], clipboard = '', menu = { id: null, pinned: false }, sidebar = null;

        const info = () => ({ id: doc.id, name: doc.name, type: doc.type });
        const render = () => {
            part('status').textContent = `${settings.units ?? 'in'} | ${doc.name}${doc.unsaved ? ' *' : ''}`;
            part('menu').textContent = `Menu: ${menu.id ?? 'closed'}${menu.pinned ? ' (pinned)' : ''}`;
            part('sidebar').textContent = `Sidebar: ${sidebar ?? 'closed'}`;
            if (!settings.title?.disabled) document.title = doc.name;
        };
        const load = state => {
            doc = { ...state, unsaved: false };
            text.value = doc.content;
            undo = [];
            redo = [];
            render();
        };
        const notify = (level, caption, content) => {
            const item = document.createElement('li');
            item.className = level;
            item.textContent = `${level}: ${caption}: ${content}`;
            part('notifications').append(item);
        };
        const infoUpdate = () => handlers.onInfoUpdate?.({ id: doc.id, name: doc.name, platform: doc.type.platform, type: doc.type.type });
        const request = async (id, init = { method: 'GET', headers: {} }) => {
            init = await (server.onBeforeRequestAsync?.(init) ?? server.onBeforeRequest?.(init) ?? init);
            const response = await fetch(`${server.url ?? 'api'}/reports${id == null ? '' : '/' + encodeURIComponent(id)}`, init);
            if (!response.ok) throw new Error(`${response.status} ${response.statusText}`);
            return response;
        };

        // Puts new content into the document as an edit: it is then unsaved, and the handler hears of it.
        const setContent = content => {
            doc.content = text.value = content;
            doc.unsaved = true;
            render();
            handlers.onDocumentChanged?.({ document: info(), hasUnsavedChanges: true });
        };
        const change = content => {
            undo.push(doc.content);
            redo = [];
            setContent(content);
        };
        const selected = () => text.value.slice(text.selectionStart, text.selectionEnd);
        const replaceSelection = insert => {
            const start = text.selectionStart;
            change(text.value.slice(0, start) + insert + text.value.slice(text.selectionEnd));
            text.setSelectionRange(start + insert.length, start + insert.length);
        };
        text.addEventListener('input', () => change(text.value));
        const step = (from, to) => {
            to.push(doc.content);
            setContent(from.pop());
        };
        const editor = {
            canUndo: () => !locked && undo.length > 0,
            canRedo: () => !locked && redo.length > 0,
            canCut: () => !locked && selected() !== '',
            canCopy: () => selected() !== '',
            canPaste: () => !locked && clipboard !== '',
            canDelete: () => !locked && selected() !== '',
            undo: () => editor.canUndo() && step(undo, redo),
            redo: () => editor.canRedo() && step(redo, undo),
            copy: () => { if (editor.canCopy()) clipboard = selected(); },
            cut: () => { if (editor.canCut()) { clipboard = selected(); replaceSelection(''); } },
            paste: () => editor.canPaste() && replaceSelection(clipboard),
            delete: () => editor.canDelete() && replaceSelection('')
        };

        const documents = {
            hasUnsavedChanges: () => doc.unsaved,
            isNew: () => doc.id == null,
            info,
            async create(options) {
                if (await handlers.onBeforeCreate?.() === false) return { success: false };
                const type = options?.type ?? reportType;
                if (type.platform === 'rpx' && !settings.rpx?.enabled) {
                    notify('error', 'Create', 'rpx documents are not enabled');
                    return { success: false };
                }
                load({ id: null, name: 'Untitled', type, content: '' });
                await handlers.onAfterCreate?.();
                await infoUpdate();
                return { name: doc.name, type };
            },
            async open() {
                const list = part('reports');
                list.replaceChildren();
                try {
                    for (const id of await (await request()).json()) {
                        const item = document.createElement('li');
                        item.innerHTML = '<button></button>';
                        item.firstChild.textContent = id;
                        item.firstChild.onclick = () => { list.replaceChildren(); documents.openById(id); };
                        list.append(item);
                    }
                } catch (e) {
                    notify('error', 'Open', e.message);
                }
            },
            async openById(id, type, name, content) {
                if (await handlers.onBeforeOpen?.() === false) return { success: false };
                try {
                    content ??= await (await request(id)).text();
                } catch (e) {
                    notify('error', 'Open', `${id}: ${e.message}`);
                    return { success: false };
                }
                load({ id, name: name ?? id, type: type ?? (id.endsWith('.rpx') ? { platform: 'rpx', type: 'report' } : reportType), content });
                await handlers.onAfterOpen?.();
                await infoUpdate();
                return { id, name: doc.name, content };
            },
            async saveById(id, name) {
                name ??= id;
                if (await handlers.onBeforeSave?.({ id, name }) === false) return { success: false };
                try {
                    await request(id, { method: 'PUT', headers: {}, body: doc.content });
                } catch (e) {
                    notify('error', 'Save', `${id}: ${e.message}`);
                    return { success: false };
                }
                Object.assign(doc, { id, name, unsaved: false });
                render();
                await handlers.onAfterSave?.({ id, name });
                await infoUpdate();
                return { id, name };
            },
            saveByName: name => documents.saveById(name, name),
            save: () => doc.id == null ? documents.saveAs() : documents.saveById(doc.id, doc.name),
            saveAs() {
                const name = prompt(label('saveAs'), doc.name);
                return name ? documents.saveById(name, name) : { success: false };
            }
        };

        const notifications = {
            send: notify,
            info: (caption, content) => notify('info', caption, content),
            warning: (caption, content) => notify('warning', caption, content),
            error: (caption, content) => notify('error', caption, content),
            dismissAll: () => part('notifications').replaceChildren()
        };

        const app = {
            about: { applicationTitle: 'Web Designer stand-in', applicationTitleCompact: 'Stand-in', applicationVersion: '1.0.0', coreVersion: '1.0.0' },
            focus: () => text.focus(),
            editor,
            panels: {
                menu: {
                    open: id => { menu.id = id; render(); },
                    close: () => { menu.id = null; render(); },
                    pin: () => { menu.pinned = !menu.pinned; render(); }
                },
                sidebar: {
                    open: id => { sidebar = id; render(); },
                    close: () => { sidebar = null; render(); }
                }
            }
        };

        const commands = {
            new: () => documents.create(), open: documents.open, save: documents.save, saveAs: documents.saveAs,
            preview() {
                let viewer = root.querySelector('.wd-viewer');
                if (!viewer) {
                    viewer = document.createElement('div');
                    viewer.className = 'wd-viewer';
                    viewer.id = root.id + '-viewer';
                    root.append(viewer);
                }
                settings.preview.openViewer({ element: viewer.id, documentInfo: info() });
            }
        };
        root.addEventListener('click', e => {
            const cmd = e.target.dataset?.cmd;
            if (cmd) (commands[cmd] ?? editor[cmd])();
        });

        load({ id: null, name: 'Untitled', type: reportType, content: '' });
        if (settings.document?.id) await documents.openById(settings.document.id, settings.document.type);
        return { settings, app, documents, notifications };
    }
};
